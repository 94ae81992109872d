/*
 * Models a humidifier that raises relative humidity at constant temperature. The outlet point
 * keeps PE.t and takes the target HR. Vapour flow and power then follow from the changes in
 * humidity ratio and enthalpy. PS is built first because both calculations read it.
 */
using System;

namespace air_humide {
    [Serializable()]
    public class Humidificateur {
        public string name;
        public PointHR PE;
        public PointHR PS;
        public double Puissance_totale;
        public double DebitAir,HR, Pression, Debit_vapeur;
        public Humidificateur() { }//CONSTRUCTEUR PAR DEFAUT
        public Humidificateur(PointHR PointEntree, double HR_sortie, double Debit_air) {
            name = "HUM1";
            PE = PointEntree;
            DebitAir = Debit_air;
            HR = HR_sortie;
            Pression = PE.p;
            PS = new PointHR("PS", PE.t, HR_sortie, Pression);
            calcul_debit_vapeur();
            calcul_puissance_totale();
        }
        public void set_name(string name) {
            this.name = name;
        }
        private void calcul_puissance_totale() {
            Puissance_totale = DebitAir / (PE.vs * 3600) * (PS.h - PE.h);
        }
        private void calcul_debit_vapeur() {
            // Flow is divided by 3600 and by inlet vs, then multiplied by the rise in humidity
            // ratio; a target HR below the inlet's gives a negative value.
            Debit_vapeur = DebitAir / (PE.vs * 3600) * (PS.x - PE.x);
        }
    }
}
