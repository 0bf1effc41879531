// Namespaces of the project that its files import but that hold nothing the files use.
namespace Action_Define { }
namespace Action_Manger { }
namespace KeyFrameCreation { }
namespace MeshLibrary { }
namespace MVCS.UI { }
