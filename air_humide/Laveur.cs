/*
 * Models an air washer as a constant-enthalpy process. The outlet reaches the target relative
 * humidity at the inlet enthalpy, and its temperature comes from AirHumide.temp. Water flow and
 * the sensible term follow from the changes in humidity ratio and temperature.
 */
using System;

namespace air_humide {
    [Serializable()]
    public class Laveur {
        public string name;
        public PointHR PE;
        public PointHR PS;
        public double Puissance_sensible, DebitAir,HR, Pression, Debit_eau;
        public Laveur() { }//CONSTRUCTEUR PAR DEFAUT
        public Laveur(PointHR PointEntree, double HR_sortie, double Debit_air) {
            name = "LAV1";
            PE = PointEntree;
            DebitAir = Debit_air;
            HR = HR_sortie;
            Pression = PE.p;
            AirHumide fluid = new AirHumide();
            // temp bisects between -20 and 150 for the temperature at which air at HR_sortie has
            // enthalpy PE.h.
            PS = new PointHR("PS", fluid.temp(PE.h, HR_sortie, Pression), HR_sortie, Pression);
            calcul_debit_eau(); calcul_puissance_sensible();
        }
        public void set_name(string name) {
            this.name = name;
        }
        private void calcul_puissance_sensible() {
            // Mass flow times temperature change, with no heat-capacity factor applied.
            Puissance_sensible = DebitAir / (PE.vs * 3600) * (PS.t - PE.t);
        }
        private void calcul_debit_eau() {
            Debit_eau = DebitAir / (PE.vs * 3600) * (PS.x - PE.x);
        }
    }
}
