using Java.Interop;
using Android.Runtime;
using Android.App;
using Android.OS;
using System.Collections.Generic;

namespace Altelio
{
    // This class is used only to inject some data
    public static class DummyAux
    {

       /// <summary>
       /// Shared mutable static list: any caller's Add or Remove changes the data every other
       /// caller sees.
       /// </summary>
       public static List<string> DummyStringList = new List<string>()
        {
            "dummy element 1",
            "dummy element 2",
            "dummy element 3",
            "dummy element 4",
            "dummy element 5"
        };

    }
}
