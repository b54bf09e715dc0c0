using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace EmergencyShutdown.Shared.MVVM.Models {
    /// <summary>
    /// A simple on-off thing, to be stored in the database and having the power to control whether
    /// EmergencyShutdown: Client / Service will actually shut down VMs and/or hosts or not.
    /// </summary>
    public class Pendulum {

        public PendulumMode Mode { get; set; }

        public enum PendulumMode {
            Debug,
            Active
        }

        public static Pendulum FromDatabase () {
            var result = new Pendulum ();
            using (var db = new HypnOsContext ()) {
                var setting = db.Settings.AsNoTracking ().FirstOrDefault (s => s.Key == "Pendulum");
                if (setting == null) {
                    return result;
                }
                System.Enum.TryParse (setting.Value, true, out PendulumMode mode);
                result.Mode = mode;
                return result;
            }
        }

        public void AddOrUpdate () {
            new Setting { Key = "Pendulum", Value = Mode.ToString () }.AddOrUpdate ();
        }
    }
}
