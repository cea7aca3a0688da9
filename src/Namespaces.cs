// The game's own namespaces that files name only in using lines; nothing is declared in them.
namespace Measurement { }
namespace Stores { }
namespace Fonts { }
namespace com.ralvirex.holdemcombat { }
