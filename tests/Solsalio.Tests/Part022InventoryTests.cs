using System;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The inventory rules the Solsalio.Client inventory screens (daily pour, units from bulk, open/close and
    /// switch bottles) rest on: which dispensing rule a drug/dose/phase finds at a site, how a dose
    /// split over up to three dose forms is checked and shown, and which open bottle a
    /// unit/drug/dose/site draws from.
    /// </summary>
    public class Part022InventoryTests
    {
        private static InventoryDispense Rule(int drug, int dose, int phase, int site)
        {
            return new InventoryDispense { iDrugType = drug, iDoseType = dose, phase_id = phase, site_id = site };
        }

        private static InventoryDispenseCollection Rules(params InventoryDispense[] rules)
        {
            InventoryDispenseCollection collection = new InventoryDispenseCollection();
            collection.AddRange(rules);
            return collection;
        }

        [Theory]
        [InlineData(3, 7, 4, 1, 4)]   // the phase's own rule
        [InlineData(3, 7, 4, 5, 4)]   // any site reads the home site's (site 1) rule
        [InlineData(3, 7, 9, 2, 0)]   // no rule for the phase: the drug/dose rule of phase 0
        public void DispensingRuleIsTheHomeSitesForThePhaseElsePhaseZero(int drug, int dose, int phase, int site, int expectedPhase)
        {
            InventoryDispenseCollection rules = Rules(Rule(3, 7, 0, 1), Rule(3, 7, 4, 1), Rule(3, 7, 4, 5));

            InventoryDispense rule = rules.GetInventoryDispense(drug, dose, phase, site);

            Assert.Equal(expectedPhase, rule.phase_id);
            Assert.Equal(1, rule.site_id);
        }

        [Fact]
        public void NoRuleForTheDrugAndDoseGivesNone()
        {
            Assert.Null(Rules(Rule(3, 7, 0, 1)).GetInventoryDispense(3, 8, 0, 1));
        }

        [Theory]
        [InlineData(10, 5, 5, 0, true)]
        [InlineData(10, 3.333, 3.333, 3.333, true)]   // 9.999 is 10.00 at two decimals
        [InlineData(10, 3.33, 3.33, 3.33, false)]
        [InlineData(10, 5, 4.99, 0, false)]
        public void SplitIsValidWhenItsPartsAddUpToTheDoseAtTwoDecimals(double total, double primary, double secondary, double third, bool valid)
        {
            SplitInventory split = new SplitInventory(1) { TotalDoseAmount = total, PrimaryAmount = primary, SecondaryAmount = secondary, ThirdAmount = third };

            Assert.Equal(valid, split.isValid);
        }

        [Theory]
        [InlineData(1, "T", 5, "L", 2.5, "5-T / 2.5-L")]
        [InlineData(1, null, 5, "L", 2.5, " / 2.5-L")]   // no primary form: the secondary part still follows
        [InlineData(1, "T", 5, null, 0, "5-T")]
        [InlineData(2, "T", 5, "L", 2.5, "N/A")]        // only pills are split
        public void SplitDescriptionListsEachFormsAmount(int unitType, string primaryAbbrev, double primary, string secondaryAbbrev, double secondary, string expected)
        {
            SplitInventory split = new SplitInventory(1)
            {
                UnitTypeId = unitType,
                PrimaryDoseTypeAbbrev = primaryAbbrev,
                PrimaryAmount = primary,
                SecondaryDoseTypeAbbrev = secondaryAbbrev,
                SecondaryAmount = secondary
            };

            Assert.Equal(expected, split.SplitInvDescription());
        }

        [Theory]
        [InlineData(2, "1-3-7-2")]
        [InlineData(0, "1-3-7-1")]   // a site below 1 is the home site
        public void SplitsBottleKeyIsUnitDrugDoseSite(int site, string expected)
        {
            SplitInventory split = new SplitInventory(site) { UnitTypeId = 1, DrugTypeId = 3, PrimaryDoseTypeId = 7 };

            Assert.Equal(expected, split.PrimaryBulkBottleKey);
        }

        [Fact]
        public void OpenBottleIsFoundByUnitDrugDoseAndSite()
        {
            OpenBottleCollection open = new OpenBottleCollection();
            open.Add(new BulkBottleInfo { Id = 11, UnitTypeId = 1, DrugTypeId = 3, DoseTypeId = 7, SiteId = 1 });
            open.Add(new BulkBottleInfo { Id = 12, UnitTypeId = 1, DrugTypeId = 3, DoseTypeId = 7, SiteId = 2 });

            Assert.Equal(12, open.GetBulkBottleInfo(1, 3, 7, 2).Id);
            Assert.Null(open.GetBulkBottleInfo(1, 3, 8, 2));

            open.Add(new BulkBottleInfo { Id = 13, UnitTypeId = 1, DrugTypeId = 3, DoseTypeId = 7, SiteId = 2 });
            Assert.Throws<InvalidOperationException>(() => open.GetBulkBottleInfo(1, 3, 7, 2));   // two open bottles for one key
        }

        [Fact]
        public void ADoseNoFormsSplitExactlyKeepsTheLargerGreedySplit()
        {
            DoseTypeCollection forms = new DoseTypeCollection();
            forms.Add(new DoseType(1, "Tablet", "T", 5, 2));
            forms.Add(new DoseType(2, "Half", "H", 2, 0));

            SplitInventory split = forms.CalculateSplitInventory(7.3, 1, 3, 1);

            Assert.Equal(5, split.PrimaryAmount);
            Assert.Equal(2, split.SecondaryAmount);   // 5 + 2 = 7, not 0 + 6
        }
    }
}
