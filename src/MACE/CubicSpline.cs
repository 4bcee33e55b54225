/*
 * Builds a natural cubic spline through added points and samples it. Points build up through
 * addPoint until reset. create solves each axis separately for a slope at every point and turns
 * each pair of neighbouring points into one cubic segment. interpolate calls create first, so it
 * needs at least two points.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MACE
{
    public class CubicSpline
    {
        List<Vector2> controlPoints = new List<Vector2>();
        double[] controlsX;
        double[] controlsY;
        Cubic[] cubicX;
        Cubic[] cubicY;

        public void reset()
        {
            controlPoints.Clear();
            controlsX = null;
            controlsY = null;
            cubicX = null;
            cubicY = null;
        }

        public void addPoint(float xPos, float yPos)
        {
            controlPoints.Add(new Vector2(xPos, yPos));
        }

        public void create()
        {
            if (controlPoints.Count < 2)
            {
                throw new Exception("A ControlCurve needs at least 2 control points");
            }
            else
            {
                controlsX = new double[controlPoints.Count];
                controlsY = new double[controlPoints.Count];

                int i = 0;
                foreach (Vector2 cp in controlPoints)
                {
                    controlsX[i] = cp.X;
                    controlsY[i] = cp.Y;
                    i++;
                }

                int n = controlPoints.Count - 1;
                // gamma depends only on the point count, so x and y share it; with two points n is
                // 1 and gamma is [0.5, 2/3].
                double[] gamma = new double[n + 1];
                gamma[0] = 0.5;
                for (i = 1; i < n; i++)
                {
                    gamma[i] = 1 / (4 - gamma[i - 1]);
                }

                gamma[n] = 1 / (2 - gamma[n - 1]);

                cubicX = calcNaturalCubic(n, controlsX, gamma);
                cubicY = calcNaturalCubic(n, controlsY, gamma);
            }
        }

        private Cubic[] calcNaturalCubic(int n, double[] x, double[] gamma)
        {
            // A forward sweep and back substitution of the tridiagonal system give D, the slope at
            // each point, under natural end conditions.
            double[] delta = new double[n + 1];
            delta[0] = 3 * (x[1] - x[0]) * gamma[0];
            for (int i = 1; i < n; i++)
            {
                delta[i] = (3 * (x[i + 1] - x[i - 1]) - delta[i - 1]) * gamma[i];
            }
            delta[n] = (3 * (x[n] - x[n - 1]) - delta[n - 1]) * gamma[n];

            double[] D = new double[n + 1];
            D[n] = delta[n];
            for (int i = n - 1; i >= 0; i--)
            {
                D[i] = delta[i] - gamma[i] * D[i + 1];
            }

            Cubic[] C = new Cubic[n];
            for (int i = 0; i < n; i++)
            {
                // Coefficients of a + bu + cu² + du³ for u in [0, 1]: the value is x[i] at u = 0
                // and x[i+1] at u = 1, with slopes D[i] and D[i+1].
                double a = x[i];
                double b = D[i];
                double c = 3 * (x[i + 1] - x[i]) - 2 * D[i] - D[i + 1];
                double d = 2 * (x[i] - x[i + 1]) + D[i] + D[i + 1];

                C[i] = new Cubic(a, b, c, d);
            }
            return C;
        }

        public Vector2[] interpolate(int steps)
        {
            create();
            // One start point plus steps samples per segment: 3 points with steps 4 give 2
            // segments and 9 points, and steps 0 returns only the start point.
            Vector2[] interPoints = new Vector2[(cubicX.Length * steps) + 1];
            int index = 0;

            interPoints[index++] = new Vector2((float)cubicX[0].eval(0.0), (float)cubicY[0].eval(0.0));

            for (int i = 0; i < cubicX.Length; i++)
            {
                for (int j = 1; j <= steps; j++)
                {
                    double u = j / (double)steps;

                    interPoints[index++] = new Vector2((float)cubicX[i].eval(u), (float)cubicY[i].eval(u));
                }
            }
            return interPoints;
        }
    }
}
