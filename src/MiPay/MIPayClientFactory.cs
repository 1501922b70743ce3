/*
 * Builds the payment client for MiPayMananger, returning a new Java-backed MiPayManagerClient on
 * each call.
 */
using UnityEngine;

using MiPay.Common;
using MiPay.Android;

namespace MiPay
{
    public class MIPayClientFactory
    {
        public MIPayClientFactory()
        {

        }

        public static IMIPayManager BuildMiPayManangerClient()
        {
            return new MiPayManagerClient();
        }

    }
}
