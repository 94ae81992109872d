/*
 * Psychrometric relations for moist air, with temperatures in degrees Celsius and relative
 * humidity in percent. pws gives saturation vapour pressure from one of two correlations, and
 * every other quantity is built on it. The forward functions (pw, w, ws, mu, vs, h) combine pws
 * with closed formulas. The inverse ones (tr, t_fct_x_hr, th, temp) find a temperature by
 * bisection: they halve a bracket until it is narrower than 2e-8 and return the midpoint, or
 * return early when neither half shows a sign change. The class keeps no fields, so its methods
 * can be called in any order.
 */
using System;

namespace air_humide {
    public class AirHumide {
        public double pws(double temp) {
            double C1 = -5.6745359E+03;
            double C2 = 6.3925247E+00;
            double C3 = -9.6778430E-03;
            double C4 = 6.2215701E-07;
            double C5 = 2.0747825E-09;
            double C6 = -9.4840240E-13;
            double C7 = 4.1635019E+00;
            double C8 = -5.8002206E+03;
            double C9 = 1.3914993E+00;
            double C10 = -4.8640239E-02;
            double C11 = 4.1764768E-05;
            double C12 = -1.4452093E-08;
            double C13 = 6.5459673E+00;
            double equation, T;
            // Temperatures below 0 use the first coefficient set, C1 to C7; the value is converted
            // to kelvin first, and anything at or below -100 falls through.
            if ((temp > -100) && (temp < 0)) {
                T = temp + 273.15;
                equation = C1 / T + C2 + C3 * T + C4 * Math.Pow(T, 2) + C5 * Math.Pow(T, 3) + C6 * Math.Pow(T, 4) + C7 * Math.Log(T);
                return Math.Exp(equation);
            }
            // From 0 up to, but not including, 200 the second set, C8 to C13, is used.
            if (temp >= 0 && temp < 200) {
                T = temp + 273.15;

                equation = C8 / T + C9 + C10 * T + C11 * Math.Pow(T, 2) + C12 * Math.Pow(T, 3) + C13 * Math.Log(T);
                return Math.Exp(equation);
            }
            // This is the result for temperatures at or below -100 or at or above 200.
            return 0;
        }
        public double pw(double temp, double hr, double pabs) {
            // hr is a percentage, so hr 50 with a pws of 2000 gives 1000; pabs is not used here.
            return hr / 100 * pws(temp);
        }
        public double w(double temp, double hr, double pabs) {
            // Ratio of molar masses of water and dry air; pw must stay below pabs.
            return 0.62198 * (pw(temp, hr, pabs) / (pabs - pw(temp, hr, pabs)));
        }
        public double ws(double temp, double pression) {
            // Same form as w, with pws in place of pw, giving the humidity ratio at saturation.
            return 0.62198 * (pws(temp) / (pression - pws(temp)));
        }
        public double mu(double temp, double hr, double pabs) {
            // This reduces to hr/100 whenever pws is non-zero.
            return pw(temp, hr, pabs) / pws(temp);
        }
        public double vs(double temp, double hr, double pabs) {
            // Ideal-gas form with w weighted by 1.6078 and the result scaled by 1000; t 20, w 0,
            // pabs 101325 gives 0.2871·293.15/101325·1000 ≈ 0.8306.
            return (0.2871 * (temp + 273.15) * (1 + 1.6078 * w(temp, hr, pabs))) / pabs * 1000;
        }
        public double h(double temp, double hr, double pabs) {
            // Dry-air term plus w times the vapour term; t 20, w 0.01 gives 20.12 + 0.01·2537.1 ≈
            // 45.49.
            return 1.006 * temp + w(temp, hr, pabs) * (2501 + 1.805 * temp);
        }
        public double w_fct_h_t(double enthalpie, double temperature) {
            // Solves the enthalpy relation for w, with a vapour coefficient of 1.86 where h uses
            // 1.805.
            return (enthalpie - 1.006 * temperature) / (2501 + 1.86 * temperature);
        }
        public double t_fct_h_w(double enthalpie, double w) {
            // Solves the same relation for temperature; h 45.49, w 0.01 gives (45.49 −
            // 25.01)/1.0246 ≈ 19.99.
            return (enthalpie - 2501 * w) / (1.860 * w + 1.006);
        }

        public double hr_fct_t_x(double temp, double x, double pabs) {
            // Inverts w = 0.62198·pw/(pabs − pw) for pw, then expresses it as a percentage of pws
            // at temp.
            double pw_fct = x * pabs / (0.62198 + x);
            return pw_fct * 100 / pws(temp);
        }

        public double tr(double temp, double hr, double pabs) {
            double pw_ = pw(temp, hr, pabs);
            // Dew point: the bracket runs from -50 to temp + 5, and each step keeps the half where
            // pws − pw changes sign.
            double t1 = -50, t2 = temp + 5, t3 = 0, epsilon = 1e-8;
            while (Math.Abs(t2 - t1) > 2 * epsilon) {
                t3 = (t2 + t1) / 2.0;
                // An exact zero at t3, or no sign change in either half, ends the search at the
                // current midpoint.
                if ((pws(t1) - pw_) * (pws(t3) - pw_) < 0) t2 = t3;
                else if ((pws(t2) - pw_) * (pws(t3) - pw_) < 0) t1 = t3;
                else return t3;
            }
            return t3;
        }

        public double t_fct_x_hr(double x, double hr, double pabs)
        {
            double pw = 100 * pabs * x / (hr * (0.62198 + x));
            // Same bisection as tr, but over a fixed -50 to 150 bracket, for the temperature whose
            // pws equals the pw derived from x and hr.
            double t1 = -50, t2 = 150, t3 = 0, epsilon = 1e-8;
            while (Math.Abs(t2 - t1) > 2 * epsilon) {
                t3 = (t2 + t1) / 2.0;
                if ((pws(t1) - pw) * (pws(t3) - pw) < 0) t2 = t3;
                else if ((pws(t2) - pw) * (pws(t3) - pw) < 0) t1 = t3;
                else return t3;
            }
            return t3;
        }


        /// <summary>
        /// Difference between actual humidity ratio and the one implied by wet-bulb temperature tr;
        /// its zero is the wet bulb. Over water from 0 up, over ice below.
        /// </summary>
        public double wrecherche(double t, double tr, double phi, double p) {
            // Below 0 the latent term 2830 and the coefficients 0.24 and 2.1 replace the values
            // used from 0 up.
            double a = tr >= 0 ? ((2501 - 2.326 * tr) * ws(tr, p) - 1.006 * (t - tr)) / (2501 + 1.86 * t - 4.186 * tr) :
                ((2830 - 0.24 * tr) * ws(tr, p) - 1.006 * (t - tr)) /
                (2830 + 1.86 * t - 2.1 * tr);
            return this.w(t, phi, p) - a;
        }
        public double th(double t, double phi, double p) {
            double t1 = -50;
            // Wet bulb is sought from -50 to t + 5; each step calls wrecherche up to four times,
            // and each call recomputes w and ws.
            double t2 = t + 5;
            double t3 = 0;
            double epsilon = 0.00000001;

            while (Math.Abs(t2 - t1) > 2 * epsilon) {
                t3 = (t2 + t1) / 2;
                if (wrecherche(t, t1, phi, p) * wrecherche(t, t3, phi, p) < 0) {
                    t2 = t3;
                }
                else if (wrecherche(t, t2, phi, p) * wrecherche(t, t3, phi, p) < 0) {
                    t1 = t3;
                }
                else
                    return t3;
            }
            return t3;
        }
        public double Hrecherche(double h, double t, double phi, double p) {
            // Same formula as h, so the result is zero at the temperature where air at phi has
            // enthalpy h.
            double a = 1.006 * t + w(t, phi, p) * (2501 + 1.805 * t);
            return h - a;
        }
        public double temp(double h, double phi, double p) {
            // The bracket of -20 to 150 bounds the temperature at which air at relative humidity
            // phi reaches the given enthalpy.
            double t1 = -20;
            double t2 = 150;
            double t3 = 0;
            double epsilon = 0.00000001;
            while (Math.Abs(t2 - t1) > 2 * epsilon) {
                t3 = (t2 + t1) / 2;
                if (Hrecherche(h, t1, phi, p) * Hrecherche(h, t3, phi, p) < 0) t2 = t3;
                else if (Hrecherche(h, t2, phi, p) * Hrecherche(h, t3, phi, p) < 0) t1 = t3;
                else return t3;
            }
            return t3;
        }

    }

}
