/*
 * Feeds small float lists to stats, checks each summary against hand-worked values, then checks
 * the Welch p-value.
 */
using System.Collections.Generic;
using System.Linq;
using statFind;
using Xunit;

namespace statFind.Tests
{
    public class StatsTests
    {
        [Fact]
        public void SummaryOfAnOddCountSkipsNaN()
        {
            // The NaN is counted in nNAN and left out of n, yet sum still comes out NaN.
            stats s = new stats(new List<float> { 5, 1, float.NaN, 3, 2, 4 });
            Assert.Equal(5, s.n);
            Assert.Equal(1, s.nNAN);
            Assert.True(float.IsNaN(s.sum));
            Assert.Equal(new float[] { 3, 1, 5, 3, 2, 4, 4 }, new[] { s.avg, s.min, s.max, s.med, s.perc25, s.perc75, s.range });
            // Population figures: squared deviations 4+1+0+1+4 = 10, 10 / 5 = 2, √2 ≈ 1.41421;
            // fourth powers 34 / 5 = 6.8, 6.8 / 2² = 1.7, with no 3 subtracted.
            Assert.Equal(1.41421f, s.dev, 4);
            Assert.Equal(1.7f, s.kurtosis, 4);
            Assert.StartsWith("N:5\tAVG:3\tMIN:1\tMAX:5\tSTD:1.41", s.ToString());
        }

        [Fact]
        public void SummaryOfAnEvenCountAveragesTheMiddlePair()
        {
            stats s = new stats(new List<float> { 4, 1, 3, 2 });
            Assert.Equal(2.5f, s.med);
            // Quartiles of the ordered 1,2,3,4 match positions 4 × 0.25 = 1 and 4 × 0.75 = 3,
            // without interpolation.
            Assert.Equal(2f, s.perc25);
            Assert.Equal(4f, s.perc75);
            Assert.Equal("N:4.00\tAVG:2.50\tMIN:1.00\tMAX:4.00\tSTD:1.12\tP25:2.00\tMED:2.50\tP75:4.00\tP90:4.00\tP95:4.00\tSUM:10.00\tRNG:3.00\tKUR:1.64", s.ToString("0.00"));
        }

        [Fact]
        public void GetPercentileIndexesTheOrderedValues()
        {
            stats s = new stats(Enumerable.Range(1, 10).Reverse().Select(i => (float)i).ToList());
            // Values are 1 to 10 once ordered, so 25 expects the third and 100 still the largest.
            Assert.Equal(3f, s.getPercentile(25));
            Assert.Equal(10f, s.getPercentile(90));
            Assert.Equal(10f, s.getPercentile(100));
        }

        [Fact]
        public void FewerThanThreeValuesLeaveSpreadUnset()
        {
            stats two = new stats(new List<float> { 1, 2 });
            Assert.Equal(1.5f, two.avg);
            Assert.True(float.IsNaN(two.dev));
            // With two values avg is set, but dev is NaN and median and percentiles stay 0.
            Assert.Equal(0f, two.med);
            Assert.Equal(0f, two.getPercentile(50));
            stats none = new stats(new List<float> { float.NaN });
            Assert.True(float.IsNaN(none.min) && float.IsNaN(none.max) && float.IsNaN(none.avg));
        }

        [Fact]
        public void WelchTestMatchesAnIndependentPValue()
        {
            // Welch's two-sided p for these samples, 0.0532108, computed with another statistics package.
            Assert.Equal(0.0532108, stats.ttest_non_param(new float[] { 1, 2, 3, 4, 5.5f }, new float[] { 2, 4, 6, 8, 9, 11 }), 3);
            // Groups this far apart give a p-value expected back as exactly 0.
            Assert.Equal(0f, stats.ttest_non_param(new float[] { 1, 1.1f, 0.9f }, new float[] { 100, 100.1f, 99.9f }));
        }
    }
}
