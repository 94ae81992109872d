/*
 * Models a heating coil. The constructor copies the inlet pressure, builds the outlet point at the
 * inlet humidity ratio and the outlet temperature, then computes power from the enthalpy rise.
 * calcul_PS must run before calcul_puissance_totale, which reads PS.h.
 */
using System;

namespace air_humide {
    [Serializable()]
    public class BatterieChaude {
        public string name;
        public PointHR PE;
        public PointHR PS;
        public double Puissance_totale;
        public double DebitAir, TS, Pression;
        public BatterieChaude() { }//CONSTRUCTEUR PAR DEFAUT
        public BatterieChaude(PointHR PointEntree, double Temperature_sortie, double Debit_air) {
            name = "BC1";
            PE = PointEntree;
            DebitAir = Debit_air;
            TS = Temperature_sortie;
            Pression = PE.p;
            calcul_PS(); calcul_puissance_totale();
        }
        public void set_name(string name) {
            this.name = name;
        }
        private void calcul_PS() {
            AirHumide fluid = new AirHumide();
            // Heating keeps PE.x; only relative humidity is recomputed at TS.
            PS = new PointHR("SBC", TS, fluid.hr_fct_t_x(TS, PE.x, Pression), Pression);
        }
        private void calcul_puissance_totale() {
            // DebitAir 3600, inlet vs 0.83 and an enthalpy rise of 10 give 3600/(0.83·3600)·10 ≈
            // 12.05.
            Puissance_totale = DebitAir / (PE.vs * 3600) * (PS.h - PE.h);
        }

    }
}
