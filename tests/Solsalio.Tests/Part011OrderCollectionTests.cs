using System;
using System.Linq;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Xunit;

namespace Solsalio.Tests
{
    public class Part011OrderCollectionTests
    {
        private static OrderCollection Orders(params long[] ids)
        {
            var orders = new OrderCollection();
            foreach (long id in ids)
            {
                orders.Add(new Order { lOrderID = id });
            }
            return orders;
        }

        [Fact]
        public void TheIndexLooksUpByOrderId()
        {
            var orders = Orders(500, 7, 31);

            Assert.Equal(7, orders[7L].lOrderID);
            Assert.Null(orders[8L]);
            Assert.True(orders.Contains(31L));
            Assert.False(orders.Contains(32L));
        }

        [Fact]
        public void RemoveByIdTakesOnlyThatOrder()
        {
            var orders = Orders(500, 7, 31);

            orders.Remove(7L);
            orders.Remove(8L);

            Assert.Equal(new long[] { 500, 31 }, orders.Select(o => o.lOrderID));
        }

        [Fact]
        public void IdZeroCountsAsPresentAndDuplicateIdsThrow()
        {
            Assert.True(Orders().Contains(0L));
            Assert.Throws<InvalidOperationException>(() => Orders(7, 7)[7L]);
        }
    }
}
