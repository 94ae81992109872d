/*
 * Models a cooling coil. The efficiency is the fraction of the way the air temperature moves from
 * the inlet toward the surface temperature TB, and ADP is saturated air at TB. The outlet humidity
 * ratio moves toward ADP by that same fraction when the inlet is wetter than ADP. Efficacite and
 * ADP must be set before calcul_PS, and PS must exist before the power and condensate methods run.
 */
using System;

namespace air_humide {
    [Serializable()]
    public class BatterieFroide {
        public string name;
        public PointHR PE;
        public PointHR PS;
        public PointHR ADP;
        public double TB, Debit_Condensat, Puissance_sensible, Puissance_totale, Efficacite, DebitAir, TS, Pression;
        public BatterieFroide() { }//CONSTRUCTEUR PAR DEFAUT
        public BatterieFroide(PointHR PointEntree, double Temperature_sortie, double Temperature_surf, double Debit_air) {
            name = "BF1";
            PE = PointEntree;
            DebitAir = Debit_air;
            TB = Temperature_surf;
            TS = Temperature_sortie;
            Pression = PE.p;
            calcul_efficacite();
            ADP = new PointHR("ADP", TB, 100, Pression);
            calcul_PS(); calcul_puissance_sensible(); calcul_puissance_totale(); calcul_debit_condensat();
        }
        public void set_name(string name) {
            this.name = name;
        }
        private void calcul_PS() {
            AirHumide fluid = new AirHumide();
            double x_S;
            // Moisture is removed only when the inlet ratio exceeds the ADP ratio; otherwise x is
            // kept unchanged.
            if (PE.x > ADP.x) {
                // PE.x 0.010, ADP.x 0.008 and Efficacite 0.8 give 0.010 − 0.8·0.002 = 0.0084.
                x_S = PE.x - Efficacite * (PE.x - ADP.x);
                PS = new PointHR("PS", TS, fluid.hr_fct_t_x(TS, x_S, Pression), Pression);
            }
            else {
                x_S = PE.x;
                PS = new PointHR("PS", TS, fluid.hr_fct_t_x(TS, x_S, Pression), Pression);
            }
        }
        private void calcul_efficacite() {
            // An inlet of 26, outlet of 14 and surface of 11 give 12/15 = 0.8; PE.t equal to TB
            // divides by zero.
            Efficacite = (PE.t - TS) / (PE.t - TB);
        }
        private void calcul_puissance_sensible() {
            // Uses a fixed 0.34 factor on flow rather than the specific volume, and gives a
            // negative value when PS.t is below PE.t.
            Puissance_sensible = 0.34 * DebitAir * (PS.t - PE.t) / 1000;
        }
        private void calcul_puissance_totale() {
            Puissance_totale = DebitAir / (PE.vs * 3600) * (PS.h - PE.h);
        }
        private void calcul_debit_condensat() {
            // Unlike the other flows in these classes, this one is not divided by 3600.
            Debit_Condensat = DebitAir / PE.vs * (PE.x - PS.x);
        }
    }
}
