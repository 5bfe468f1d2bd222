// Stand-in for the payment service (plain stand-in, not a real one): it makes orders and never takes money,
// so every payment answers unpaid; only Approve, which nothing but a test calls, lets a user's next order be paid.
using System.Collections.Generic;

namespace GameServer
{
    public class Billing
    {
        public class Order
        {
            public string Id;
            public uint UserId;
            public int ShopId;
            public bool Paid, Credited;
        }

        readonly List<Order> orders = new List<Order>();
        readonly HashSet<uint> approved = new HashSet<uint>();

        public Order Create(uint userId, int shopId)
        {
            lock (orders)
            {
                Order order = new Order { Id = "order" + (orders.Count + 1), UserId = userId, ShopId = shopId, Paid = approved.Remove(userId) };
                orders.Add(order);
                return order;
            }
        }

        public Order Last(uint userId)
        {
            lock (orders) return orders.FindLast(o => o.UserId == userId);
        }

        public void Approve(uint userId)
        {
            lock (orders) approved.Add(userId);
        }

        /// <summary>The payment screen's answer for an order: whether it is paid.</summary>
        public bool IsPaid(string orderId)
        {
            lock (orders) return orders.Exists(o => o.Id == orderId && o.Paid);
        }

        /// <summary>The user's paid orders not yet credited, now marked credited.</summary>
        public List<Order> TakePaid(uint userId)
        {
            lock (orders)
            {
                List<Order> paid = orders.FindAll(o => o.UserId == userId && o.Paid && !o.Credited);
                foreach (Order o in paid) o.Credited = true;
                return paid;
            }
        }
    }
}
