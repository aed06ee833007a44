/*
 * Holds a latitude and longitude as two doubles, without validation.
 */
namespace SponsorPay
{
    public class SPLocation
    {
        public double Lat { get; set; }

        public double Long { get; set; }
    }
}
