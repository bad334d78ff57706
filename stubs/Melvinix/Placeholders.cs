/*
 * Stand-in for the maker's namespaces that the screens import but use nothing from: each holds
 * one empty internal type, so that its using directive compiles.
 */
namespace MelvinixCommon { internal static class Placeholder { } }
namespace MelvinixRules { internal static class Placeholder { } }
namespace MelvinixShared { internal static class Placeholder { } }
namespace MelvinixShared.Contracts { internal static class Placeholder { } }
namespace MelvinixShared.Packing { internal static class Placeholder { } }
namespace MelvinixCore.Documents { internal static class Placeholder { } }
namespace MelvinixCore.DocumentWeb { internal static class Placeholder { } }
namespace MelvinixLabel.Controls { internal static class Placeholder { } }
namespace MelvinixLabel.Labels { internal static class Placeholder { } }
namespace MelvinixDataLib.Classes.Other { internal static class Placeholder { } }
