// A stand-in for the Alipay SDK, written for this project.
using System.Collections.Generic;

namespace Com.Alipay
{
    /// <summary>Checks a payment notice from the gateway.</summary>
    public class Notify
    {
        /// <summary>
        /// Whether the notice (its parameters, notify_id and sign) is a confirmed payment.
        /// The stand-in never confirms one: it always answers false (unpaid).
        /// </summary>
        public bool Verify(SortedDictionary<string, string> sPara, string notify_id, string sign)
        {
            return false;
        }
    }
}
