/*
 * Creates the initial database schema for the SQLite provider with Entity Framework Core. The
 * schema has tables for hosts, physical hosts, key/value settings, UPS manufacturers, virtual
 * centers, virtual machines and UPS units, plus two join tables that link hosts and physical hosts
 * to UPS units. Up creates the referenced tables before the tables whose foreign keys point at
 * them, and adds the secondary indexes last. Down drops the tables in the reverse dependency
 * order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace EmergencyShutdown.Shared.Migrations
{
    public partial class Origin : Migration
    {
        /// <summary>
        /// Table creation order matters here: UpsManufacturers must exist before Upses, and Hosts,
        /// PhysicalHosts and Upses must all exist before the two join tables that reference them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The "Sqlite:Autoincrement" annotation makes HostId database-generated on SQLite.
            // Every string column is nullable, while the bool and int columns are required, so
            // inserts must supply them or rely on the CLR defaults of false and 0.
            migrationBuilder.CreateTable(
                name: "Hosts",
                columns: table => new
                {
                    HostId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InternetProtocolAddress = table.Column<string>(nullable: true),
                    IsShutdownCompleted = table.Column<bool>(nullable: false),
                    IsShuttingDown = table.Column<bool>(nullable: false),
                    MinUpsOnline = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    NumCpuPackages = table.Column<int>(nullable: false),
                    Password = table.Column<string>(nullable: true),
                    ShutdownHost = table.Column<bool>(nullable: false),
                    Username = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Hosts", x => x.HostId);
                });

            // Mirrors Hosts in its address, credential and MinUpsOnline columns. It adds
            // ScriptPath and IsExecutingScript, and it has no shutdown flags and no CPU package
            // count.
            migrationBuilder.CreateTable(
                name: "PhysicalHosts",
                columns: table => new
                {
                    PhysicalHostId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InternetProtocolAddress = table.Column<string>(nullable: true),
                    IsExecutingScript = table.Column<bool>(nullable: false),
                    MinUpsOnline = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    Password = table.Column<string>(nullable: true),
                    ScriptPath = table.Column<string>(nullable: true),
                    Username = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhysicalHosts", x => x.PhysicalHostId);
                });

            // Settings is keyed by the caller-supplied string Key with no generated identity.
            // Inserting an existing Key violates PK_Settings, so updating a setting means changing
            // the existing row.
            migrationBuilder.CreateTable(
                name: "Settings",
                columns: table => new
                {
                    Key = table.Column<string>(nullable: false),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Settings", x => x.Key);
                });

            // Each manufacturer row carries its own Oid* strings, which lets UPS units from
            // different manufacturers be read through different values. These columns are
            // nullable, so a manufacturer can be stored before its values are known.
            migrationBuilder.CreateTable(
                name: "UpsManufacturers",
                columns: table => new
                {
                    UpsManufacturerId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(nullable: true),
                    OidBatteryCapacity = table.Column<string>(nullable: true),
                    OidName = table.Column<string>(nullable: true),
                    OidTimeOnBattery = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UpsManufacturers", x => x.UpsManufacturerId);
                });

            // DisableDrs and DisableHa are required booleans, and the remaining columns are
            // nullable strings.
            migrationBuilder.CreateTable(
                name: "VirtualCenters",
                columns: table => new
                {
                    VirtualCenterId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DisableDrs = table.Column<bool>(nullable: false),
                    DisableHa = table.Column<bool>(nullable: false),
                    InternetProtocolAddress = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    Password = table.Column<string>(nullable: true),
                    Username = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_VirtualCenters", x => x.VirtualCenterId);
                });

            // Unlike the other entity tables, VirtualMachines has no autoincrement key. Its Uuid
            // primary key must be supplied by the inserting code, and a second row with the same
            // Uuid is rejected.
            migrationBuilder.CreateTable(
                name: "VirtualMachines",
                columns: table => new
                {
                    Uuid = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    ShutdownTier = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_VirtualMachines", x => x.Uuid);
                });

            // UpsManufacturerId is nullable, so a UPS row can exist without any manufacturer
            // assigned.
            migrationBuilder.CreateTable(
                name: "Upses",
                columns: table => new
                {
                    UpsId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Description = table.Column<string>(nullable: true),
                    InternetProtocolAddress = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    SnmpCommunity = table.Column<string>(nullable: true),
                    UpsManufacturerId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Upses", x => x.UpsId);
                    // Restrict means a manufacturer cannot be deleted while any UPS still
                    // references it. The delete fails rather than clearing or removing those UPS
                    // rows.
                    table.ForeignKey(
                        name: "FK_Upses_UpsManufacturers_UpsManufacturerId",
                        column: x => x.UpsManufacturerId,
                        principalTable: "UpsManufacturers",
                        principalColumn: "UpsManufacturerId",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateTable(
                name: "HostUpsAssignment",
                columns: table => new
                {
                    HostId = table.Column<int>(nullable: false),
                    UpsId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The composite key (HostId, UpsId) lets a host link to many UPS units and a
                    // UPS to many hosts. Each pair can appear only once, so a repeated assignment
                    // fails.
                    table.PrimaryKey("PK_HostUpsAssignment", x => new { x.HostId, x.UpsId });
                    // Deleting a host deletes its assignment rows but leaves the UPS rows
                    // themselves in place.
                    table.ForeignKey(
                        name: "FK_HostUpsAssignment_Hosts_HostId",
                        column: x => x.HostId,
                        principalTable: "Hosts",
                        principalColumn: "HostId",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a UPS removes its rows here and, through the matching key below, in
                    // PhysicalHostUpsAssignment as well.
                    table.ForeignKey(
                        name: "FK_HostUpsAssignment_Upses_UpsId",
                        column: x => x.UpsId,
                        principalTable: "Upses",
                        principalColumn: "UpsId",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PhysicalHostUpsAssignment",
                columns: table => new
                {
                    PhysicalHostId = table.Column<int>(nullable: false),
                    UpsId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // Uses the same many-to-many pattern as HostUpsAssignment, with PhysicalHostId
                    // as the leading key column.
                    table.PrimaryKey("PK_PhysicalHostUpsAssignment", x => new { x.PhysicalHostId, x.UpsId });
                    table.ForeignKey(
                        name: "FK_PhysicalHostUpsAssignment_PhysicalHosts_PhysicalHostId",
                        column: x => x.PhysicalHostId,
                        principalTable: "PhysicalHosts",
                        principalColumn: "PhysicalHostId",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_PhysicalHostUpsAssignment_Upses_UpsId",
                        column: x => x.UpsId,
                        principalTable: "Upses",
                        principalColumn: "UpsId",
                        onDelete: ReferentialAction.Cascade);
                });

            // The composite primary key leads with HostId, so it does not serve lookups by UpsId
            // alone. This index covers those lookups, along with the cascade deletes that start
            // from Upses.
            migrationBuilder.CreateIndex(
                name: "IX_HostUpsAssignment_UpsId",
                table: "HostUpsAssignment",
                column: "UpsId");

            // Serves the same purpose as the HostUpsAssignment index, because this table's key
            // also leads with the other column.
            migrationBuilder.CreateIndex(
                name: "IX_PhysicalHostUpsAssignment_UpsId",
                table: "PhysicalHostUpsAssignment",
                column: "UpsId");

            // Indexes the foreign key so that finding the UPS units of a manufacturer does not
            // scan the table. It also covers the Restrict check made when a manufacturer is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Upses_UpsManufacturerId",
                table: "Upses",
                column: "UpsManufacturerId");
        }

        /// <summary>
        /// Both join tables are dropped first, and Upses is dropped before UpsManufacturers. No
        /// table is dropped while another table still holds a foreign key to it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "HostUpsAssignment");

            migrationBuilder.DropTable(
                name: "PhysicalHostUpsAssignment");

            migrationBuilder.DropTable(
                name: "Settings");

            migrationBuilder.DropTable(
                name: "VirtualCenters");

            migrationBuilder.DropTable(
                name: "VirtualMachines");

            migrationBuilder.DropTable(
                name: "Hosts");

            migrationBuilder.DropTable(
                name: "PhysicalHosts");

            migrationBuilder.DropTable(
                name: "Upses");

            // Dropped last because Upses, the only table referencing it, is already gone.
            migrationBuilder.DropTable(
                name: "UpsManufacturers");
        }
    }
}
