using EmergencyShutdown.Shared.MVVM.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmergencyShutdown.WindowsService.HostVisitor
{
    public class HostCriticalCheck
    {
        /// <summary>
        /// Determines whether the given host is deemed critical, hence whether it has to be taken down to prevent UPS overload.
        /// This method queries the currently valid ups-task entries to get the most recent information about a UPS' status.
        /// E.g. there can be a difference between the value of <see cref="Host.MinUpsOnline"/> and the UPS-state, because
        /// the old value of <see cref="Host.MinUpsOnline"/> was used to start criticality evaluation and the set-value for
        /// <see cref="Host.MinUpsOnline"/> was changed during UPS-State monitoring.
        /// Using the ups-task entries ensures that the current UPS state is used for criticality evaluation.
        /// </summary>
        /// <param name="physicalHost"></param>
        /// <param name="handleNotRespondingUpsAsOnBattery">whether UPS devices that do not respond are counted as being on battery</param>
        /// <returns></returns>
        public static bool IsCritical(PhysicalHost physicalHost, bool handleNotRespondingUpsAsOnBattery)
        {
            IEnumerable<int> upsIds = physicalHost.UpsPhysicalHosts.Select(hua => hua.UpsId);
            return DetermineHostCriticality(physicalHost.MinUpsOnline, upsIds, handleNotRespondingUpsAsOnBattery);
        }

        /// <summary>
        /// Determines whether the given host is deemed critical, hence whether it has to be taken down to prevent UPS overload.
        /// This method queries the currently valid ups-task entries to get the most recent information about a UPS' status.
        /// E.g. there can be a difference between the value of <see cref="Host.MinUpsOnline"/> and the UPS-state, because
        /// the old value of <see cref="Host.MinUpsOnline"/> was used to start criticality evaluation and the set-value for
        /// <see cref="Host.MinUpsOnline"/> was changed during UPS-State monitoring.
        /// Using the ups-task entries ensures that the current UPS state is used for criticality evaluation.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="handleNotRespondingUpsAsOnBattery">whether UPS devices that do not respond are counted as being on battery</param>
        /// <returns></returns>
        public static bool IsCritical(Host host, bool handleNotRespondingUpsAsOnBattery)
        {
            IEnumerable<int> upsIds = host.UpsHosts.Select(hua => hua.UpsId);
            return DetermineHostCriticality(host.MinUpsOnline, upsIds, handleNotRespondingUpsAsOnBattery);
        }

        private static bool DetermineHostCriticality(int minUpsOnline, IEnumerable<int> upsIds, bool handleNotRespondingUpsAsOnBattery)
        {
            var affectedUps = HypnOsTaskManager.UpsTaskDictionary.Where(u => upsIds.Any(id => u.Key.UpsId == id)).Select(kvp => kvp.Key).ToList();

            Predicate<Ups> OnBatteryCondition = ups =>
            {
                UpsStateEx stateEx = ups.UpsStateEx;
                return stateEx.CurrentState == Ups.UpsState.OnBattery
                       || (stateEx.CurrentState == Ups.UpsState.ConnectionFailure && stateEx.PreviousState == Ups.UpsState.OnBattery);
            };

            int onBatteryUps = affectedUps.Count(u => OnBatteryCondition(u));
            if (handleNotRespondingUpsAsOnBattery)
            {
                onBatteryUps = affectedUps.Count(u => u.State == Ups.UpsState.OnBattery || u.State == Ups.UpsState.ConnectionFailure);
            }
            return affectedUps.Count - onBatteryUps < minUpsOnline;
        }
    }
}
