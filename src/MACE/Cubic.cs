/*
 * Evaluates the cubic a + b·x + c·x² + d·x³ from four coefficients.
 */
namespace MACE
{
    public class Cubic
    {
        private double a;
        private double b;
        private double c;
        private double d;

        public Cubic(double a, double b, double c, double d)
        {
            this.a = a;
            this.b = b;
            this.c = c;
            this.d = d;
        }

        public double eval(double x)
        {
            // Horner's form: a=1, b=2, c=0, d=1 and x=2 give 13.
            return ((((d * x) + c) * x) + b) * x + a;
        }
    }
}
