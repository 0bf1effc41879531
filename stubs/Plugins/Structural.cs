// Stands in for the plug-ins the files only import (uTools, Digital Ruby's Fingers, SEngine): a marker type makes each namespace exist.
namespace uTools { internal class Marker { } }
namespace DigitalRubyShared { internal class Marker { } }
namespace SEngine { internal class Marker { } }
