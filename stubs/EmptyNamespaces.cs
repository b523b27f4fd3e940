// Stand-in: namespaces that the form's usings name and nothing calls
// (Microsoft.Exchange.WebServices, MRG.Controls.UI, Paravit). Declared empty so the usings compile;
// the main project compiles this file itself, since an empty namespace exists only in source.
namespace Microsoft.Exchange.WebServices.Data { }
namespace MRG.Controls.UI { }
namespace Paravit { }
