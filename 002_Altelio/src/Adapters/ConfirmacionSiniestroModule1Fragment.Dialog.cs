using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Parse;
using Altelio.Abstracts;
using Altelio.Adapters;
using Altelio.Classes.Brand.Reclamacion;
using Altelio.CustomViews;
using Altelio.DialogFragments.GestionRed;
using Altelio.DialogFragments.TerminarServicio;
using Altelio.Helpers;
using Altelio.Tables;
using Altelio.Tables.CitaciOptima;
using Altelio.Tables.Reclamacion;
using SwiftKitAndroid.Classes.Generic;

using ParseHelper = SwiftKitAndroid.Classes.Generic.ParseHelper;
using SecurityHelper = SwiftKitAndroid.Classes.Generic.SecurityHelper;
using static AltelioAndroid.Consts;

namespace Altelio.Adapters
{
    /// <summary>
    /// Event signature for budget line-item events.
    /// </summary>
    public delegate void PartidaListenerEvent(object sender, PartidaListenerEventArgs e);
}
