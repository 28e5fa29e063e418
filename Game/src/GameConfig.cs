// Imported by several panels; every config class is global, so nothing is declared here.
namespace GameConfig { }
