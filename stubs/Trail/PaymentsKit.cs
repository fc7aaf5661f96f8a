// Stand-in for the Trail SDK's payments (namespace Trail: PaymentsKit, Result, UUID). The stand-in
// billing answers UNPAID: GetEntitlements succeeds with no entitlement and RequestPayment fails.
// Only a test's own call to PaymentsKit.GrantForTest adds an entitlement; cleared on Host.Reset().
// Callbacks are answered at once, inside the call.
using System.Collections.Generic;
using UnityEngine;

namespace Trail
{
    public enum Result
    {
        Success = 0,
        Failed = 1
    }

    public struct UUID : System.IEquatable<UUID>
    {
        readonly System.Guid value;

        UUID(System.Guid value)
        {
            this.value = value;
        }

        /// <summary>Parses "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx"; anything else gives the zero UUID.</summary>
        public static UUID FromString(string text)
        {
            System.Guid guid;
            System.Guid.TryParse(text, out guid);
            return new UUID(guid);
        }

        public bool Equals(UUID other)
        {
            return value == other.value;
        }

        public override bool Equals(object obj)
        {
            return obj is UUID && Equals((UUID)obj);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public static bool operator ==(UUID a, UUID b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(UUID a, UUID b)
        {
            return !a.Equals(b);
        }
    }

    public static class PaymentsKit
    {
        public class Entitlement
        {
            public UUID EntitlementID { get; private set; }

            internal Entitlement(UUID id)
            {
                EntitlementID = id;
            }
        }

        public delegate void GetEntitlementsCallback(Result result, Entitlement[] entitlements);

        public delegate void RequestPaymentCallback(Result result, UUID orderID, UUID entitlementID);

        static readonly List<Entitlement> granted = new List<Entitlement>();

        static PaymentsKit()
        {
            Host.Resetting += granted.Clear;
        }

        public static void GetEntitlements(GetEntitlementsCallback callback)
        {
            callback(Result.Success, granted.ToArray());
        }

        /// <summary>The stand-in store takes no payment: the request always fails.</summary>
        public static void RequestPayment(UUID productID, RequestPaymentCallback callback)
        {
            callback(Result.Failed, default(UUID), default(UUID));
        }

        /// <summary>For tests only: grants an entitlement with this ID until Host.Reset().</summary>
        public static void GrantForTest(UUID id)
        {
            granted.Add(new Entitlement(id));
        }
    }
}
