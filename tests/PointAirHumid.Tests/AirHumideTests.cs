using Xunit;
using air_humide;

namespace PointAirHumid.Tests
{
    /// <summary>
    /// The moist-air rules every job rests on, against a published psychrometric table at
    /// 101 325 Pa (ASHRAE Fundamentals).
    /// </summary>
    public class AirHumideTests
    {
        const double P = 101325;
        readonly AirHumide air = new AirHumide();

        [Fact]
        public void Saturation_pressure_over_ice_below_zero_over_water_above_and_zero_outside()
        {
            Assert.InRange(air.pws(-10), 259.6, 260.2);    // table: 0.25990 kPa over ice
            Assert.InRange(air.pws(0), 610.7, 611.5);      // 0.6112 kPa
            Assert.InRange(air.pws(20), 2337, 2341);       // 2.3392 kPa over water
            Assert.InRange(air.pws(60), 19925, 19965);     // 19.946 kPa
            Assert.Equal(0, air.pws(-100));
            Assert.Equal(0, air.pws(200));
        }

        [Fact]
        public void State_at_25_degrees_and_50_percent()
        {
            PointHR a = new PointHR("A", 25, 50, P);
            Assert.InRange(a.x * 1000, 9.85, 9.91);        // humidity ratio, g/kg
            Assert.InRange(a.h, 50.1, 50.5);               // kJ/kg of dry air
            Assert.InRange(a.vs, 0.856, 0.860);            // m3/kg of dry air
            Assert.InRange(a.tr, 13.7, 14.0);              // dew point
            Assert.InRange(a.th, 17.7, 18.1);              // wet bulb
            Assert.InRange(a.xs * 1000, 20.0, 20.3);       // saturation humidity ratio
        }

        [Fact]
        public void Inverses_give_back_the_state()
        {
            PointHR a = new PointHR("A", 25, 50, P);
            Assert.Equal(50, air.hr_fct_t_x(25, a.x, P), 3);
            Assert.Equal(25, air.t_fct_x_hr(a.x, 50, P), 3);
            Assert.Equal(25, air.temp(a.h, 50, P), 3);
            Assert.Equal(a.x, air.w_fct_h_t(a.h, 25), 4);
            // at the site pressure of 1000 m the same air holds less water
            Assert.True(air.w(25, 50, 89875) > a.x);
        }
    }
}
