/*
 * Adds a non-nullable boolean EnableMaintenanceMode column to the Hosts table when the migration
 * is applied, and removes it when the migration is rolled back. BuildTargetModel describes the
 * whole database model as it stands once Up has run. That model covers hosts, physical hosts, UPS
 * devices and their manufacturers, settings, virtual centers, virtual machines and the two
 * host-to-UPS join tables. Entity Framework Core compares this snapshot with the live model when
 * the next migration is created.
 */
using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace EmergencyShutdown.Shared.Migrations
{
    /// <summary>
    /// The DbContext attribute ties the migration to HypnOsContext, and the Migration attribute's
    /// id sets its place in the sequence, since migrations are applied in order of that id.
    /// </summary>
    [DbContext(typeof(HypnOsContext))]
    [Migration("20190712122227_EnableMaintenanceMode")]
    public class EnableMaintenanceMode : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Setting defaultValue to false gives every host row that already exists a defined
            // value for the new non-null column, so hosts start out of maintenance mode.
            migrationBuilder.AddColumn<bool>("EnableMaintenanceMode", "Hosts", nullable: false, defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up, so any maintenance flags stored in the column are lost when the
            // migration is rolled back.
            migrationBuilder.DropColumn("EnableMaintenanceMode", "Hosts");
        }

        /// <summary>
        /// Describes the model after this migration, built with entity names as strings so that it
        /// does not depend on the current CLR model classes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "2.0.1-rtm-125");

            // Host
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Host", b =>
            {
                b.Property<Int32>("HostId")
                    .ValueGeneratedOnAdd();

                // This is the property that matches the column added in Up; the rest of the Host
                // entity is unchanged.
                b.Property<Boolean>("EnableMaintenanceMode");
                b.Property<String>("InternetProtocolAddress");
                b.Property<Boolean>("IsShutdownCompleted");
                b.Property<Boolean>("IsShuttingDown");
                b.Property<Int32>("MinUpsOnline");
                b.Property<String>("Name");
                b.Property<String>("Notes");
                b.Property<Int32>("NumCpuPackages");
                b.Property<String>("Password");
                b.Property<Boolean>("ShutdownHost");
                b.Property<String>("Username");

                b.HasKey("HostId");

                b.ToTable("Hosts");
            });

            // HostUpsAssignment
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.HostUpsAssignment", b =>
            {
                b.Property<Int32>("HostId");
                b.Property<Int32>("UpsId");

                // The composite key allows each host and UPS pairing only once, so assigning the
                // same UPS to a host a second time breaks the key.
                b.HasKey("HostId", "UpsId");

                // The key starts with HostId, so this separate index serves lookups and cascades
                // that go by UPS.
                b.HasIndex("UpsId");

                b.ToTable("HostUpsAssignment");
            });

            // PhysicalHost
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHost", b =>
            {
                b.Property<Int32>("PhysicalHostId")
                    .ValueGeneratedOnAdd();

                b.Property<String>("InternetProtocolAddress");
                b.Property<Boolean>("IsExecutingScript");
                b.Property<Int32>("MinUpsOnline");
                b.Property<String>("Name");
                b.Property<String>("Notes");
                b.Property<String>("Password");
                b.Property<String>("ScriptPath");
                b.Property<String>("Username");

                b.HasKey("PhysicalHostId");

                b.ToTable("PhysicalHosts");
            });

            // PhysicalHostUpsAssignment
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHostUpsAssignment", b =>
            {
                b.Property<Int32>("PhysicalHostId");
                b.Property<Int32>("UpsId");

                b.HasKey("PhysicalHostId", "UpsId");

                b.HasIndex("UpsId");

                b.ToTable("PhysicalHostUpsAssignment");
            });

            // Setting
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Setting", b =>
            {
                // Settings are stored as string key and value pairs, with the key itself as the
                // primary key.
                b.Property<String>("Key")
                    .ValueGeneratedOnAdd();

                b.Property<String>("Value");

                b.HasKey("Key");

                b.ToTable("Settings");
            });

            // Ups
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Ups", b =>
            {
                b.Property<Int32>("UpsId")
                    .ValueGeneratedOnAdd();

                b.Property<String>("Description");
                b.Property<String>("InternetProtocolAddress");
                b.Property<String>("Name");
                b.Property<String>("SnmpCommunity");

                // The nullable foreign key lets a UPS exist without a manufacturer; the relation
                // set up near the end gives it no cascade delete.
                b.Property<Int32?>("UpsManufacturerId");

                b.HasKey("UpsId");

                b.HasIndex("UpsManufacturerId");

                b.ToTable("Upses");
            });

            // UpsManufacturer
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.UpsManufacturer", b =>
            {
                b.Property<Int32>("UpsManufacturerId")
                    .ValueGeneratedOnAdd();

                b.Property<String>("Name");
                b.Property<String>("OidBatteryCapacity");
                b.Property<String>("OidName");
                b.Property<String>("OidTimeOnBattery");

                b.HasKey("UpsManufacturerId");

                b.ToTable("UpsManufacturers");
            });

            // VirtualCenter
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.VirtualCenter", b =>
            {
                b.Property<Int32>("VirtualCenterId")
                    .ValueGeneratedOnAdd();

                b.Property<Boolean>("DisableDrs");
                b.Property<Boolean>("DisableHa");
                b.Property<String>("InternetProtocolAddress");
                b.Property<String>("Name");
                b.Property<String>("Notes");
                b.Property<String>("Password");
                b.Property<String>("Username");

                b.HasKey("VirtualCenterId");

                b.ToTable("VirtualCenters");
            });

            // VirtualMachine
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.VirtualMachine", b =>
            {
                // Virtual machines are keyed by a Guid rather than a database-generated integer.
                b.Property<Guid>("Uuid")
                    .ValueGeneratedOnAdd();

                b.Property<String>("Name");
                b.Property<Int32>("ShutdownTier");

                b.HasKey("Uuid");

                b.ToTable("VirtualMachines");
            });

            #region Model Relations

            // HostUpsAssignment->Host(1:n)
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.HostUpsAssignment", b =>
            {
                // No navigation name is given on the join side, so HostUpsAssignment has no
                // reference back to Host; deleting a host cascades to its UPS assignments.
                b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Host")
                    .WithMany("UpsHosts")
                    .HasForeignKey("HostId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // HostUpsAssignment->Ups(1:n)
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.HostUpsAssignment", b =>
            {
                // Ups uses the collection name UpsHosts for host assignments, the same name Host
                // uses, and deleting a UPS also removes these rows.
                b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Ups")
                    .WithMany("UpsHosts")
                    .HasForeignKey("UpsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // PhysicalHostUpsAssignment->PhysicalHost(1:n)
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHostUpsAssignment", b =>
            {
                // The collection names used here and in the next relation must match the property
                // names on PhysicalHost and Ups: UpsPhysicalHost on one side, UpsPhysicalHosts on
                // the other.
                b.HasOne("EmergencyShutdown.Shared.MVVM.Models.PhysicalHost", "PhysicalHost")
                    .WithMany("UpsPhysicalHost")
                    .HasForeignKey("PhysicalHostId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // PhysicalHostUpsAssignment->Ups(1:n)
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHostUpsAssignment", b =>
            {
                b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Ups", "Ups")
                    .WithMany("UpsPhysicalHosts")
                    .HasForeignKey("UpsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Ups->UpsManufacturer(1:n)
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Ups", b =>
            {
                // WithMany() with no argument means UpsManufacturer has no collection of its UPS
                // devices, and the link is navigable only from Ups.
                b.HasOne("EmergencyShutdown.Shared.MVVM.Models.UpsManufacturer", "UpsManufacturer")
                    .WithMany()
                    .HasForeignKey("UpsManufacturerId");
            });
            #endregion
        }
    }
}
