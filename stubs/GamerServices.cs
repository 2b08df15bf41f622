// Stand-in for the console's sign-in and billing services (Microsoft.Xna.Framework.GamerServices),
// which MonoGame does not have. The pack is always an unpaid trial here and nobody is signed in, so
// every purchase lock stays in force; only a test's own call may set IsTrialMode.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// There is no marketplace on this machine, so nothing opens.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class Gamer
    {
        public static IEnumerable<SignedInGamer> SignedInGamers
        {
            get { return new List<SignedInGamer>(); }
        }
    }

    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get; private set; }
        public PlayerIndex PlayerIndex { get; private set; }
    }
}
