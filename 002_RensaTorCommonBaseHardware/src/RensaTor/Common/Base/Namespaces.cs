// Namespaces that files of this library import while nothing of theirs is used yet.
namespace RensaTor.Common.Base.Attributes { }

namespace RensaTor.Common.Base.Logging { }

namespace RensaTor.Common.Base.Datatypes.GapDatatypes { }
