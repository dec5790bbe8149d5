using System;
using System.Reflection;
using System.Runtime.Serialization;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client titrate/detox schedule rules, run on screens built without their window
    /// (the constructor is skipped; only the fields the rule reads are set).
    /// </summary>
    public class Part041TitrateTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        private static Orders OrdersWith(params DoseType[] doseTypes)
        {
            Orders orders = (Orders)FormatterServices.GetUninitializedObject(typeof(Orders));
            DoseTypeCollection collection = new DoseTypeCollection();
            collection.AddRange(doseTypes);
            Set(orders, "doseTypeCollection", collection);
            Set(orders, "iCurrentDoseType", doseTypes.Length > 0 ? doseTypes[0].Id : 0);
            return orders;
        }

        /// <summary>Orders.CalculateNewTitrateDose: operator 1 up, 2 down; by dose or by percent.</summary>
        private static Tuple<bool, double> Step(Orders orders, int op, double running, double changeBy, double stopAt, bool percent)
        {
            MethodInfo method = typeof(Orders).GetMethod("CalculateNewTitrateDose", Any);
            Type changeTypes = typeof(Orders).GetNestedType("TitrateScheduleChangeTypes", BindingFlags.NonPublic);
            object[] args = { op, running, changeBy, stopAt, Enum.Parse(changeTypes, percent ? "enuChangeByPercent" : "enuChangeByDose") };
            bool done = (bool)method.Invoke(orders, args);
            return Tuple.Create(done, (double)args[1]);
        }

        [Theory]
        [InlineData(1, 40, 10, 70, false, 50)]     // up by a dose amount
        [InlineData(1, 65, 10, 70, true, 70)]      // a step past the stop dose ends on the stop dose
        [InlineData(2, 45, 10, 40, true, 40)]      // down, likewise
        [InlineData(2, 60, 10, 40, false, 50)]
        public void FixedAmountStepsMoveTheRunningDoseAndStopExactlyOnTheStopDose(int op, double running, double changeBy, double stopAt, bool done, double expected)
        {
            var result = Step(OrdersWith(new DoseType(1, "Liquid", "L", 5, 0)), op, running, changeBy, stopAt, false);

            Assert.Equal(done, result.Item1);
            Assert.Equal(expected, result.Item2);
        }

        [Theory]
        [InlineData(1, 40, 25, 100, 50)]   // 25 % of 40 lands on a 5 mg step
        [InlineData(1, 42, 25, 100, 50)]   // 52.5 is rounded down to the lowest dose type's 5 mg step
        [InlineData(1, 5, 10, 100, 10)]    // 5.5 rounds back to 5, so the dose is pushed one step on
        [InlineData(2, 40, 25, 0, 30)]
        public void PercentStepsRoundToTheSmallestAmountOfTheLastDoseTypeInTheChain(int op, double running, double changeBy, double stopAt, double expected)
        {
            // the current dose type (10 mg steps) hands down to a 5 mg dose type, whose step rounds
            Orders orders = OrdersWith(new DoseType(1, "Tablet", "T", 10, 2), new DoseType(2, "Half", "H", 5, 0));

            Assert.Equal(expected, Step(orders, op, running, changeBy, stopAt, true).Item2);
        }

        [Theory]
        [InlineData(5, 3, 60, 40, 9)]    // 60, 55, 50, 45: four steps of 3 days, less the last interval
        [InlineData(5, 3, 60, 41, 9)]    // a gap the change does not divide takes the same steps
        [InlineData(10, 7, 40, 70, 14)]  // up: 40, 50, 60
        [InlineData(5, 3, 40, 40, 0)]    // nothing to titrate
        [InlineData(0, 3, 60, 40, 0)]    // no change amount
        public void DaysRemainingOfAFixedAmountSchedule(double changeBy, int interval, double start, double end, int expected)
        {
            TitrateDetox screen = (TitrateDetox)FormatterServices.GetUninitializedObject(typeof(TitrateDetox));
            Set(screen, "radFixedAmount", new NRadioButton { Checked = true });
            Set(screen, "radFixedPercentage", new NRadioButton());

            MethodInfo method = typeof(TitrateDetox).GetMethod("CalculateDaysRemaining", Any, null,
                new[] { typeof(double), typeof(int), typeof(double), typeof(double) }, null);

            Assert.Equal(expected, (int)method.Invoke(screen, new object[] { changeBy, interval, start, end }));
        }

        [Fact]
        public void APercentageScheduleHasNoCountableDaysRemaining()
        {
            TitrateDetox screen = (TitrateDetox)FormatterServices.GetUninitializedObject(typeof(TitrateDetox));
            Set(screen, "radFixedAmount", new NRadioButton());
            Set(screen, "radFixedPercentage", new NRadioButton { Checked = true });

            MethodInfo method = typeof(TitrateDetox).GetMethod("CalculateDaysRemaining", Any, null,
                new[] { typeof(double), typeof(int), typeof(double), typeof(double) }, null);

            Assert.Equal(0, (int)method.Invoke(screen, new object[] { 10.0, 7, 40.0, 70.0 }));
        }
    }
}
