/*
 * Entity Framework Core context that maps the UPS, host, assignment, vCenter, VM, script and
 * setting models to tables in a SQLite file, and gives both UPS assignment tables composite keys.
 */
using System;
using System.IO;
using EmergencyShutdown.Shared.MVVM.Models;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.Shared.Database
{
	public sealed class HypnOsContext : DbContext
	{
		public DbSet<UpsManufacturer> UpsManufacturers { get; set; }
		public DbSet<Ups> Upses { get; set; }

		public DbSet<PhysicalHost> PhysicalHosts { get; set; }
		public DbSet<Host> Hosts { get; set; }

		public DbSet<PhysicalHostUpsAssignment> PhysicalHostUpsAssignment { get; set; }
		public DbSet<HostUpsAssignment> HostUpsAssignment { get; set; }

		public DbSet<VirtualCenter> VirtualCenters { get; set; }

		public DbSet<Setting> Settings { get; set; }
		public DbSet<VirtualMachine> VirtualMachines { get; set; }
		public DbSet<Script> Scripts { get; set; }

		protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
		{
			// The path is based on the application's base directory, not the working directory, so
			// the same database file is opened wherever the process is started from.
			var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hypnOS.db");

			optionsBuilder.UseSqlite($"Data Source={file}");
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// The key is the host id and UPS id together, so each host and UPS pair can be stored
			// at most once.
			modelBuilder.Entity<PhysicalHostUpsAssignment>().HasKey(x => new { x.PhysicalHostId, x.UpsId });
			modelBuilder.Entity<HostUpsAssignment>().HasKey(x => new { x.HostId, x.UpsId });
		}

		public void DisplayStatesOfTrackedObjects()
		{
			foreach (var entry in ChangeTracker.Entries())
			{
			}
		}
	}
}
