/*
 * Adds a required boolean column, SuspendVmsAtShutdownEnd, to the Hosts table and removes it again
 * on rollback. The two attributes on the class tie it to HypnOsContext and give it the id that EF
 * Core records once the migration has run. Up runs when migrating forward and Down runs when
 * reverting past this migration. BuildTargetModel describes the whole entity model as it stands
 * once this migration is applied, independently of the current entity classes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using EmergencyShutdown.Shared.Database;

namespace EmergencyShutdown.Shared.Migrations
{
    /// <summary>
    /// Migrations are applied in order of this id, and the id is what the history table stores, so
    /// changing it makes EF treat the migration as not yet applied.
    /// </summary>
    [DbContext(typeof(HypnOsContext))]
    [Migration("20200817052914_SuspendVms")]
    public class SuspendVms : Migration
    {
        /// <summary>
        /// The column is NOT NULL, so rows that already exist need a value; defaultValue supplies
        /// it. For example, a Hosts table with three rows ends up with SuspendVmsAtShutdownEnd =
        /// false on all three, which leaves their behaviour as it was before the column existed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "SuspendVmsAtShutdownEnd",
                table: "Hosts",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// The statement is sent to the database exactly as written rather than being generated per
        /// provider, so the target database must accept this ALTER TABLE form. Any per-host values
        /// are lost, and running Down then Up resets every host to false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("ALTER TABLE Hosts DROP COLUMN SuspendVmsAtShutdownEnd");
        }

        /// <summary>
        /// Editing this method changes no schema. It has to keep matching what the entity mappings
        /// look like right after this migration, or later model comparisons will disagree with the
        /// real tables.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.0.1-rtm-125");

            // HostId is generated by the database on insert, so new Host objects should leave it
            // unset.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Host", b =>
                {
                    b.Property<int>("HostId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("EnableMaintenanceMode");

                    b.Property<string>("InternetProtocolAddress");

                    b.Property<bool>("IsShutdownCompleted");

                    b.Property<bool>("IsShuttingDown");

                    b.Property<int>("MinUpsOnline");

                    b.Property<string>("Name");

                    b.Property<string>("Notes");

                    b.Property<int>("NumCpuPackages");

                    b.Property<string>("Password");

                    b.Property<bool>("ShutdownHost");

                    // This property must keep the name and bool type that AddColumn in Up uses,
                    // since it describes that same column.
                    b.Property<bool>("SuspendVmsAtShutdownEnd");

                    b.Property<string>("Username");

                    b.HasKey("HostId");

                    b.ToTable("Hosts");
                });

            // This is a many-to-many join table. The composite key (HostId, UpsId) allows each
            // host–UPS pair only once. Because HostId leads the key, the separate UpsId index
            // serves lookups that start from the UPS side.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.HostUpsAssignment", b =>
                {
                    b.Property<int>("HostId");

                    b.Property<int>("UpsId");

                    b.HasKey("HostId", "UpsId");

                    b.HasIndex("UpsId");

                    b.ToTable("HostUpsAssignment");
                });

            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHost", b =>
                {
                    b.Property<int>("PhysicalHostId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("InternetProtocolAddress");

                    b.Property<bool>("IsShutdownCompleted");

                    b.Property<bool>("IsShuttingDown");

                    b.Property<int>("MinUpsOnline");

                    b.Property<string>("Name");

                    b.Property<string>("Notes");

                    b.Property<string>("Password");

                    b.Property<string>("Username");

                    b.HasKey("PhysicalHostId");

                    b.ToTable("PhysicalHosts");
                });

            // This table has the same shape as HostUpsAssignment, but it links physical hosts
            // rather than hosts to UPS devices.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHostUpsAssignment", b =>
                {
                    b.Property<int>("PhysicalHostId");

                    b.Property<int>("UpsId");

                    b.HasKey("PhysicalHostId", "UpsId");

                    b.HasIndex("UpsId");

                    b.ToTable("PhysicalHostUpsAssignment");
                });

            // A script can point at a physical host, a virtual machine, or neither, since both
            // foreign keys are nullable. The unique index on VirtualMachineUuid backs the
            // one-to-one link declared further down.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Script", b =>
                {
                    b.Property<int>("ScriptId")
                        .ValueGeneratedOnAdd();

                    // As a ushort, the wait period is limited to 0 through 65535 seconds.
                    b.Property<ushort>("ExecutionWaitPeriodInSeconds");

                    b.Property<DateTime?>("LastRun");

                    b.Property<int>("LastRunState");

                    b.Property<int?>("PhysicalHostId");

                    b.Property<string>("ScriptPath");

                    b.Property<int>("ShutdownTier");

                    b.Property<string>("TestScriptPath");

                    b.Property<Guid?>("VirtualMachineUuid");

                    b.HasKey("ScriptId");

                    b.HasIndex("PhysicalHostId");

                    b.HasIndex("VirtualMachineUuid")
                        .IsUnique();

                    b.ToTable("Scripts");
                });

            // The primary key here is the setting's string name itself, so each key can be stored
            // only once.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Setting", b =>
                {
                    b.Property<string>("Key")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Value");

                    b.HasKey("Key");

                    b.ToTable("Settings");
                });

            // UpsManufacturerId is nullable, so a UPS can exist without a manufacturer. The index
            // supports the foreign key declared at the end.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Ups", b =>
                {
                    b.Property<int>("UpsId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.Property<string>("InternetProtocolAddress");

                    b.Property<string>("Name");

                    b.Property<string>("SnmpCommunity");

                    b.Property<int?>("UpsManufacturerId");

                    b.HasKey("UpsId");

                    b.HasIndex("UpsManufacturerId");

                    b.ToTable("Upses");
                });

            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.UpsManufacturer", b =>
                {
                    // The manufacturer row keeps its name and three OID strings as plain text.
                    b.Property<int>("UpsManufacturerId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.Property<string>("OidBatteryCapacity");

                    b.Property<string>("OidName");

                    b.Property<string>("OidTimeOnBattery");

                    b.HasKey("UpsManufacturerId");

                    b.ToTable("UpsManufacturers");
                });

            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.VirtualCenter", b =>
                {
                    b.Property<int>("VirtualCenterId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("DisableDrs");

                    b.Property<bool>("DisableHa");

                    b.Property<string>("InternetProtocolAddress");

                    b.Property<string>("Name");

                    b.Property<string>("Notes");

                    b.Property<string>("Password");

                    b.Property<string>("Username");

                    b.HasKey("VirtualCenterId");

                    b.ToTable("VirtualCenters");
                });

            // VirtualMachine is keyed by a Guid, which Script references through
            // VirtualMachineUuid.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.VirtualMachine", b =>
                {
                    b.Property<Guid>("Uuid")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.Property<int>("ShutdownTier");

                    b.HasKey("Uuid");

                    b.ToTable("VirtualMachines");
                });

            // Both sides cascade, so deleting a host or a UPS also deletes its assignment rows
            // instead of leaving them pointing at a missing row.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.HostUpsAssignment", b =>
                {
                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Host")
                        .WithMany("UpsHosts")
                        .HasForeignKey("HostId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Ups")
                        .WithMany("UpsHosts")
                        .HasForeignKey("UpsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The same cascade applies here: removing a physical host or a UPS clears its rows in
            // PhysicalHostUpsAssignment.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.PhysicalHostUpsAssignment", b =>
                {
                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.PhysicalHost")
                        .WithMany("UpsPhysicalHosts")
                        .HasForeignKey("PhysicalHostId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.Ups")
                        .WithMany("UpsPhysicalHosts")
                        .HasForeignKey("UpsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Unlike the assignment tables, no delete behaviour is set for these two optional
            // links. A physical host can own many scripts, while a virtual machine has at most one
            // script.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Script", b =>
                {
                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.PhysicalHost", "PhysicalHost")
                        .WithMany("Scripts")
                        .HasForeignKey("PhysicalHostId");

                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.VirtualMachine", "VirtualMachine")
                        .WithOne("Script")
                        .HasForeignKey("EmergencyShutdown.Shared.MVVM.Models.Script", "VirtualMachineUuid");
                });

            // WithMany has no argument, so the manufacturer has no navigation back to its UPS
            // devices. The relationship can only be walked from Ups to UpsManufacturer.
            modelBuilder.Entity("EmergencyShutdown.Shared.MVVM.Models.Ups", b =>
                {
                    b.HasOne("EmergencyShutdown.Shared.MVVM.Models.UpsManufacturer", "UpsManufacturer")
                        .WithMany()
                        .HasForeignKey("UpsManufacturerId");
                });
        }
    }
}
