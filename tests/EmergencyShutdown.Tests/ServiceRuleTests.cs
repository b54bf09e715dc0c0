/*
 * Checks the service's shutdown rules in-process, without starting the service: whether a host or
 * physical host is critical given the states of the UPSes held in HypnOsTaskManager's static
 * dictionary, and how HostShutdownState values are ordered. Because that dictionary is static,
 * each UPS test clears it before filling it.
 */
using System.Collections.Generic;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.WindowsService;
using EmergencyShutdown.WindowsService.HostVisitor;
using Xunit;
using static EmergencyShutdown.Shared.MVVM.Utils.HostShutdownState;

namespace EmergencyShutdown.Tests
{
    public class ServiceRuleTests
    {
        /// <summary>
        /// Applies the states in order, so a UPS can carry a history such as Online then
        /// ConnectionFailure, and registers it in the dictionary the critical check reads.
        /// </summary>
        private static Ups HeldUps(int id, params Ups.UpsState[] states)
        {
            var ups = new Ups { UpsId = id };
            foreach (var state in states)
            {
                ups.State = state;
            }
            HypnOsTaskManager.UpsTaskDictionary[ups] = new TaskWithCancellationTokenSource();
            return ups;
        }

        private static Host HostOn(int minUpsOnline, params int[] upsIds)
        {
            var host = new Host { MinUpsOnline = minUpsOnline };
            foreach (var id in upsIds)
            {
                host.UpsHosts.Add(new HostUpsAssignment { UpsId = id });
            }
            return host;
        }

        [Fact]
        public void HostIsCriticalWhenFewerThanMinUpsOnlineOfItsUpsesStayOnline()
        {
            // UPS 1 is online, and UPS 2 and UPS 3 are on battery. HostOn(1, 1, 2) has one online,
            // not below one. HostOn(2, 1, 2) has one online, below two. HostOn(1, 2, 3) has zero,
            // below one. HostOn(0, 2, 3) has zero, not below zero. The physical host on UPS 1 and
            // UPS 3 has one online, below two.
            HypnOsTaskManager.UpsTaskDictionary.Clear();
            HeldUps(1, Ups.UpsState.Online);
            HeldUps(2, Ups.UpsState.Online, Ups.UpsState.OnBattery);
            HeldUps(3, Ups.UpsState.OnBattery);

            Assert.False(HostCriticalCheck.IsCritical(HostOn(1, 1, 2), false));
            Assert.True(HostCriticalCheck.IsCritical(HostOn(2, 1, 2), false));
            Assert.True(HostCriticalCheck.IsCritical(HostOn(1, 2, 3), false));
            Assert.False(HostCriticalCheck.IsCritical(HostOn(0, 2, 3), false));
            var physicalHost = new PhysicalHost { MinUpsOnline = 2, UpsPhysicalHosts = new List<PhysicalHostUpsAssignment> { new PhysicalHostUpsAssignment { UpsId = 1 }, new PhysicalHostUpsAssignment { UpsId = 3 } } };
            Assert.True(HostCriticalCheck.IsCritical(physicalHost, false));
        }

        [Fact]
        public void UpsThatStopsRespondingCountsAsOnBatteryOnlyAfterBatteryOrWhenTheSettingSaysSo()
        {
            HypnOsTaskManager.UpsTaskDictionary.Clear();
            // Both UPSes stop responding: UPS 1 after being online, UPS 2 after being on battery.
            HeldUps(1, Ups.UpsState.Online, Ups.UpsState.ConnectionFailure);
            HeldUps(2, Ups.UpsState.OnBattery, Ups.UpsState.ConnectionFailure);

            // With the flag false, the UPS that was online still counts as online; true makes it
            // count as on battery; the UPS last seen on battery counts as on battery either way.
            Assert.False(HostCriticalCheck.IsCritical(HostOn(1, 1), false));
            Assert.True(HostCriticalCheck.IsCritical(HostOn(1, 1), true));
            Assert.True(HostCriticalCheck.IsCritical(HostOn(1, 2), false));
        }

        [Fact]
        public void ShutdownStateOrdersByStateThenTierThenSectionThenSectionState()
        {
            HostShutdownState At(ShutdownState state, ShutdownTier tier, ShutdownTierSection section, ShutdownTierSectionState sectionState) =>
                new HostShutdownState { State = state, Tier = tier, TierSection = section, TierSectionState = sectionState };
            var middleMainRunning = At(ShutdownState.TierShutdown, ShutdownTier.Middle, ShutdownTierSection.Main, ShutdownTierSectionState.Running);

            // A state is later than or the same as itself. Finished follows Running in the same
            // section, Pre comes before Main, and a later tier wins over any section.
            // ShutdownAboutToStart comes before TierShutdown whatever the tier.
            Assert.True(middleMainRunning.IsLaterOrSame(middleMainRunning));
            Assert.True(At(ShutdownState.TierShutdown, ShutdownTier.Middle, ShutdownTierSection.Main, ShutdownTierSectionState.Finished).IsLaterOrSame(middleMainRunning));
            Assert.False(At(ShutdownState.TierShutdown, ShutdownTier.Middle, ShutdownTierSection.Pre, ShutdownTierSectionState.Finished).IsLaterOrSame(middleMainRunning));
            Assert.True(At(ShutdownState.TierShutdown, ShutdownTier.Last, ShutdownTierSection.Pre, ShutdownTierSectionState.None).IsLaterOrSame(middleMainRunning));
            Assert.False(At(ShutdownState.ShutdownAboutToStart, ShutdownTier.Crash, ShutdownTierSection.Main, ShutdownTierSectionState.Finished).IsLaterOrSame(middleMainRunning));
        }
    }
}
