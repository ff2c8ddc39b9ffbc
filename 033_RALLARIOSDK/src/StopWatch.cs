/*
 * Accumulates a series of measured durations, keeping the count, the total, and the smallest and
 * largest values along with the 1-based sample number at which each was seen. ToString reports
 * these with the average.
 */
using System;

namespace RALLARIO.SDK
{
    public class StopWatch
    {
        private int _counter = 0;
        /// <summary>
        /// Minimum starts at MaxValue and maximum at MinValue, so the first Add sets both.
        /// </summary>
        private TimeSpan _minimum = TimeSpan.MaxValue;
        private int _counterOnMinimum = -1;
        private TimeSpan _maximum = TimeSpan.MinValue;
        private int _counterOnMaximum = -1;
        private TimeSpan _total = TimeSpan.Zero;
        public int Counter { get => _counter; private set => _counter = value; }
        public TimeSpan Minimum { get => _minimum; private set => _minimum = value; }
        public int CounterOnMinimum { get => _counterOnMinimum; private set => _counterOnMinimum = value; }
        public TimeSpan Maximum { get => _maximum; private set => _maximum = value; }
        public int CounterOnMaximum { get => _counterOnMaximum; private set => _counterOnMaximum = value; }
        public TimeSpan Total { get => _total; private set => _total = value; }

        public StopWatch() { }

        public void Reset()
        {
            _counter = 0;
            _minimum = TimeSpan.MaxValue;
            _maximum = TimeSpan.MinValue;
            _total = TimeSpan.Zero;
        }

        public void Add(TimeSpan ts)
        {
            _counter++;
            // Strict comparisons keep the earliest sample when later ones tie.
            if (ts > _maximum)
            {
                _maximum = ts;
                _counterOnMaximum = _counter;
            }
            if (ts < _minimum)
            {
                _minimum = ts;
                _counterOnMinimum = _counter;
            }
            _total += ts;
        }

        /// <summary>
        /// A stop earlier than start adds a negative duration.
        /// </summary>
        public void Add(DateTime start, DateTime stop) => Add(stop - start);

        public override string ToString()
        {
            // The average is total milliseconds divided by the count in double arithmetic; with no
            // samples it prints NaN.
            return $"Counter = {_counter}, Total = {(_total.TotalMilliseconds)}ms, Avg = {_total.TotalMilliseconds/ _counter}ms, Maximum = {(_maximum.TotalMilliseconds)}ms (#{_counterOnMaximum}), Minimum = {(_minimum.TotalMilliseconds)}ms (#{_counterOnMinimum})";
        }
    }
}
