// Imported by the dungeon panels; nothing is used from it.
namespace Protocol.ProtobufEnum { }
