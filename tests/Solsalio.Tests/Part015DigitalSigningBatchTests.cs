using Solsalio.Common.Forms;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Who may sign a batch entry (Solsalio.Common.Forms DigitalSigningBatchItem.IsSignableByUser): the first
    /// matching rule decides.
    /// </summary>
    public class Part015DigitalSigningBatchTests
    {
        [Theory]
        // anyone may sign, whoever owns it and whatever the signee type
        [InlineData(1, 9, 3, false, 5, true)]
        // required of the user: only the designated user
        [InlineData(2, 5, 1, false, 5, true)]
        [InlineData(2, 9, 1, true, 5, false)]
        // required of a designated supervisor: only when the entry is signable for him
        [InlineData(2, 9, 3, true, 5, true)]
        [InlineData(2, 9, 3, false, 5, false)]
        [InlineData(0, 9, 3, false, 5, false)]
        // any other combination may be signed
        [InlineData(0, 9, 1, false, 5, true)]
        public void A_batch_entry_is_signable_by_the_rules_in_order(int signedByUserPatient, int toBeSignedBy, int signeeTypeId, bool signable, int userId, bool expected)
        {
            var item = new DigitalSigningBatchItem
            {
                SignedByUserPatient = signedByUserPatient,
                ToBeSignedBy = toBeSignedBy,
                SigneeTypeID = signeeTypeId,
                Signable = signable
            };

            Assert.Equal(expected, item.IsSignableByUser(userId));
        }
    }
}
