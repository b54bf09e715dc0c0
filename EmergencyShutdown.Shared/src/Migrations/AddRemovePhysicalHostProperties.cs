/*
 * Reshapes the PhysicalHosts table with Entity Framework Core. Up replaces the script-path
 * tracking with two shutdown flags, and Down undoes those changes in reverse order.
 */
namespace EmergencyShutdown.Shared.Migrations
{
    using EmergencyShutdown.Shared.Database;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(HypnOsContext))]
    [Migration("20200624080638_AddRemovePhysicalHostProperties")]
    public partial class AddRemovePhysicalHostProperties : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its data, so Down cannot restore the old paths.
            migrationBuilder.Sql("ALTER TABLE PhysicalHosts DROP COLUMN ScriptPath");

            migrationBuilder.RenameColumn(
                name: "IsExecutingScript",
                table: "PhysicalHosts",
                newName: "IsShuttingDown");

            // The column is non-nullable, so every existing row receives false when it is added.
            migrationBuilder.AddColumn<bool>(
                name: "IsShutdownCompleted",
                table: "PhysicalHosts",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("ALTER TABLE PhysicalHosts DROP COLUMN IsShutdownCompleted");

            migrationBuilder.RenameColumn(
                name: "IsShuttingDown",
                table: "PhysicalHosts",
                newName: "IsExecutingScript");

            // Recreated as nullable, so rows brought back by a rollback hold null here.
            migrationBuilder.AddColumn<string>(
                name: "ScriptPath",
                table: "PhysicalHosts",
                nullable: true);
        }
    }
}
