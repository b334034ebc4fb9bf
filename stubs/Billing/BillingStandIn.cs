// Stand-in for the billing service (not rebuilt): every payment is answered unpaid unless a test's own call sets it.
using UnityEngine;

namespace Billing
{
    public static class BillingStandIn
    {
        private static bool s_paid;

        // Tests only.
        public static void SetPaidForTest(bool paid)
        {
            s_paid = paid;
        }

        public static bool Pay(int product)
        {
            Debug.Log("billing stand-in: product " + product + (s_paid ? " paid" : " unpaid"));
            return s_paid;
        }
    }
}
