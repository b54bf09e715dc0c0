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
            migrationBuilder.Sql("DROP TABLE PhysicalHosts", suppressTransaction: true);

            migrationBuilder.CreateTable(
                name: "PhysicalHosts",
                columns: table => new
                {
                    PhysicalHostId = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InternetProtocolAddress = table.Column<string>(nullable: true),
                    IsShutdownCompleted = table.Column<bool>(nullable: false),
                    IsShuttingDown = table.Column<bool>(nullable: false),
                    MinUpsOnline = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Notes = table.Column<string>(nullable: true),
                    Password = table.Column<string>(nullable: true),
                    Username = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhysicalHosts", x => x.PhysicalHostId);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "IsShutdownCompleted",
                table: "PhysicalHosts");

            migrationBuilder.RenameColumn(
                name: "IsShuttingDown",
                table: "PhysicalHosts",
                newName: "IsExecutingScript");

            migrationBuilder.AddColumn<string>(
                name: "ScriptPath",
                table: "PhysicalHosts",
                nullable: true);
        }
    }
}
