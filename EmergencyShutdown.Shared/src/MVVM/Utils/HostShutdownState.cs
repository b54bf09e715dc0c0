/*
 * Snapshot of shutdown progress: overall state, tier, tier section and section state.
 * IsLaterOrSame orders two snapshots.
 */
using System;

namespace EmergencyShutdown.Shared.MVVM.Utils {
    [Serializable]
    public class HostShutdownState {

        public ShutdownState State { get; set; }

        public ShutdownTier Tier { get; set; }

        public ShutdownTierSection TierSection { get; set; }

        public ShutdownTierSectionState TierSectionState { get; set; }

        public enum ShutdownState {
            Idle = 0,
            ShutdownAboutToStart = 1,
            TierShutdown = 2
        }

        public enum ShutdownTierSection {
            None,
            Pre,
            Main
        }

        public enum ShutdownTierSectionState {
            None,
            Running,
            Finished
        }

        public bool IsLaterOrSame(HostShutdownState other) {
            // Each field is one base-16 digit, State the most significant. TierShutdown (2), a
            // tier of value 1, Main (2) and Running (1) give 2*4096 + 1*256 + 2*16 + 1 = 8481. The
            // ordering holds only while every value stays below 16.
            Func<HostShutdownState, int> rank = (hss) =>
                (int)hss.TierSectionState * (int)Math.Pow(16, 0) +
                (int)hss.TierSection      * (int)Math.Pow(16, 1) +
                (int)hss.Tier             * (int)Math.Pow(16, 2) +
                (int)hss.State            * (int)Math.Pow(16, 3)
            ;
            return rank(this) >= rank(other);
        }

    }
}
