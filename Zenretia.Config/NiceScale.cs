using System;

namespace Zenretia.Config
{
    /// <summary>
    /// Widens a range to round limits and picks a round tick step (1, 2 or 5 times a power of
    /// ten) that divides it into about ten parts. The step is always above zero, also for an
    /// empty range, since the chart steps its ticks by it.
    /// </summary>
    public class NiceScale
    {
        private const int maxTicks = 10;

        public double NiceMin { get; private set; }
        public double NiceMax { get; private set; }
        public double TickSpacing { get; private set; }

        public NiceScale(double min, double max)
        {
            double low = Math.Min(min, max);
            double high = Math.Max(min, max);
            double range = high - low;
            if (range <= 0)
            {
                range = Math.Abs(high) > 0 ? Math.Abs(high) : 1;
            }
            TickSpacing = RoundStep(range / maxTicks);
            NiceMin = Math.Floor(low / TickSpacing) * TickSpacing;
            NiceMax = Math.Ceiling(high / TickSpacing) * TickSpacing;
            if (NiceMax <= NiceMin)
            {
                NiceMax = NiceMin + TickSpacing;
            }
        }

        /// <summary>
        /// The smallest of 1, 2, 5 and 10 times a power of ten that is not below the step.
        /// </summary>
        private static double RoundStep(double step)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(step)));
            double fraction = step / power;
            if (fraction <= 1)
                return power;
            if (fraction <= 2)
                return 2 * power;
            if (fraction <= 5)
                return 5 * power;
            return 10 * power;
        }
    }
}
