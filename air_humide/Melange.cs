/*
 * Mixes two air streams. Each flow is converted with its own specific volume, and the mixed point
 * takes the flow-weighted average of temperature and humidity ratio at the first stream's
 * pressure.
 */
using System;

namespace air_humide {
    [Serializable()]
    public class Melange {
        public string name;
        public PointHR P1;
        public PointHR P2;
        public PointHR PM;
        public double DebitAir1,DebitAir2,DebitAirM, Pression;
        public Melange() { }//CONSTRUCTEUR PAR DEFAUT
        public Melange(PointHR Point1, PointHR Point2, double Debit_air1,double Debit_air2) {
            name = "M1";
            P1=Point1;
            P2=Point2;
            // DebitAir1 and DebitAir2 store the converted flows, not the values passed in.
            DebitAir1 = Debit_air1/(P1.vs*3600);
            DebitAir2 = Debit_air2/(P2.vs*3600);
            Pression = P1.p;
            calcul_PM();
        }
        public void set_name(string name) {
            this.name = name;
        }
        private void calcul_PM() {
            AirHumide fluid = new AirHumide();
            DebitAirM = DebitAir1 + DebitAir2;
            // Converted flows of 1 and 3 at temperatures 10 and 30 give (10 + 90)/4 = 25.
            double temp = (DebitAir1 * P1.t + DebitAir2 * P2.t) / DebitAirM;
            double haum = (DebitAir1 * P1.x + DebitAir2 * P2.x) / DebitAirM;
            // Relative humidity is recomputed from the averaged temperature and humidity ratio.
            PM = new PointHR("PM", temp, fluid.hr_fct_t_x(temp, haum, Pression), Pression);
        }
    }
}
