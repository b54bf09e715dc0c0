using System;
using System.IO;
using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmergencyShutdown.Tests
{
    /// <summary>
    /// Gives each test an empty database file, migrated as the service does at its start.
    /// </summary>
    public abstract class TestDatabase
    {
        protected TestDatabase()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hypnOS.db"));
            using (var db = new HypnOsContext())
            {
                db.Database.Migrate();
            }
        }
    }
}
