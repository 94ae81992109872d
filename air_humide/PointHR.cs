/*
 * Holds one moist-air state. Construction from temperature, relative humidity and pressure
 * computes every other property through AirHumide at once. The fields are public and are not
 * recalculated if changed later.
 */
using System;

[Serializable()]
    public class PointHR {


        public string name;
        public double t, hr, p, h, x, xs, vs, tr, th, pw, pws;
        public PointHR() { }//construcyeur sans arguments par défault
        public PointHR(string name, double temp, double phi, double pression) {
            air_humide.AirHumide fluid=new air_humide.AirHumide();
            this.name = name;
            t = temp;
            hr = phi;
            p = pression;
            h = fluid.h(t, hr, p);
            x = fluid.w(t, hr, p);
            xs = fluid.ws(t, p);
            vs = fluid.vs(t, hr, p);
            tr = fluid.tr(t, hr, p);
            // tr and th each run a full bisection, so each constructor call performs two root
            // searches.
            th = fluid.th(t, hr, p);
            pw = fluid.pw(t, hr, p);
            pws = fluid.pws(t);
        }
        public void Set_Name(string name) {
            this.name = name;
        }


    }
