/*
 * Lays out the main screen, where a content panel slides left over a menu, either by dragging or
 * by the menu button, with a shadow strip shown alongside it. OnTouch and the two animation
 * methods share the content's left margin, the plegado flag and the widths from menuWidth and
 * shadowWidth, scaled by display density. The fragments shown in the content area are tracked in a
 * named back stack of two parallel lists: setFragment pushes onto it and truncates it, while
 * GoBack and GetBackFragment read it. A header shows a two-part title and a back button that
 * raises OnBack unless the selected service forbids leaving.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Text;

namespace Altelio
{
    /// <summary>
    /// Both touch handling and animation require menuWidth to be set to a positive value first,
    /// because the animation durations divide by it.
    /// </summary>
    public class ViewPrincipal : LinearLayout, View.IOnTouchListener
    {
        /// <summary>
        /// Shadow strip width in density-independent units; it is multiplied by density wherever it
        /// is used.
        /// </summary>
        private readonly int shadowWidth = 5;

        //Variables
        private Context ctx;
        /// <summary>
        /// Menu width in density-independent units; the folded content margin is derived from it as
        /// -(menuWidth - shadowWidth) scaled by density.
        /// </summary>
        public int menuWidth;
        /// <summary>
        /// Offset between the finger's raw X and the content's left margin, set on Down so that
        /// Move keeps the panel under the same point of the finger.
        /// </summary>
        private int _xDelta;
        /// <summary>
        /// Duration in milliseconds of an animation over the full travel; shorter travels get
        /// proportionally less.
        /// </summary>
        private readonly int timeMax = 500;
        private View contentLayout;
        private RelativeLayout contentShadow;
        private Button buttonMenu;
        private TextView tituloBold, tituloLight;
        private TextView nombre, usuario;
        /// <summary>
        /// True after a fold animation ends, with the content at its leftmost margin; false after
        /// an unfold ends.
        /// </summary>
        private bool plegado;
        private Button buttonAtras;
        /// <summary>
        /// MyBackStack and MyBackState are parallel lists, so the fragment at index i is always
        /// paired with the name at the same index.
        /// </summary>
        private List<Android.App.Fragment> MyBackStack = new List<Android.App.Fragment>();
        private List<string> MyBackState = new List<string>();
        /// <summary>
        /// Fragment and name currently on screen; they are pushed onto the stacks only when a later
        /// setFragment is called with back set.
        /// </summary>
        private Android.App.Fragment last;
        private string lastState;

        public void SetMenuWith(int width) { menuWidth = width; }

        public ViewPrincipal(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ctx = context;
            (context.GetSystemService("layout_inflater") as LayoutInflater).
                Inflate(Resource.Layout.LayoutPrincipal, this, true);

            contentLayout = FindViewById<View>(Resource.Id.layoutContent);
            contentLayout.SetOnTouchListener(new BlockTouchListener());

            // The shadow starts at zero width and only gets width while the content is moved away
            // from margin 0.
            contentShadow = FindViewById<RelativeLayout>(Resource.Id.contentShadow);
            LinearLayout.LayoutParams paramsBis =
                new LinearLayout.LayoutParams(0, Height);
            contentShadow.LayoutParameters = paramsBis;

            buttonMenu = FindViewById<Button>(Resource.Id.bottonMenu);
            buttonMenu.Click += delegate
            {
                if (plegado == true)
                {
                    desplegar_content_animated();
                }
                else
                {
                    plegar_content_animated();
                }

            };

            tituloBold = FindViewById<TextView>(Resource.Id.tituloBold);
            tituloLight = FindViewById<TextView>(Resource.Id.tituloLight);

            nombre = FindViewById<TextView>(Resource.Id.menuNombre);
            usuario = FindViewById<TextView>(Resource.Id.menuUsuario);

            buttonAtras = FindViewById<Button>(Resource.Id.buttonAtras);

            buttonAtras.Click += delegate
            {
                // NoCerrarPantalla is checked before NoCerrarPantallaCitas; the first flag that is
                // set shows its dialog, and OnBack is not raised.
                if (User.getCurrent().selected_Servicio != null && User.getCurrent().selected_Servicio.NoCerrarPantalla)
                {
                    MostrarNoPuedeSalirDialog();
                    return;
                }
                if (User.getCurrent().selected_Servicio != null && User.getCurrent().selected_Servicio.NoCerrarPantallaCitas)
                {
                    MostrarNoPuedeSalirDialogCitas();
                    return;
                }
                if (OnBack != null) OnBack(this, null);
            };
        }

        public event EventHandler OnBack;

        // Metodo para desplegar o plegar el Menu
        public bool OnTouch(View v, MotionEvent e)
        {

            // menuWidth and shadowWidth are turned into pixels. Example with density 2 and
            // menuWidth 250: width 500, shadow 10.
            Android.Util.DisplayMetrics dm = Resources.DisplayMetrics;
            int width = (int)dm.Density * menuWidth;
            int shadow = (int)dm.Density * shadowWidth;

            var x = (int)e.RawX;
            switch (e.Action & MotionEventActions.Mask)
            {
                //panel abierto/cerrado cuando pulsamos sobre el
                case MotionEventActions.Down:
                    LinearLayout.LayoutParams lParams = (LinearLayout.LayoutParams)contentLayout.LayoutParameters;
                    _xDelta = x - lParams.LeftMargin;
                    break;
                //Comprobamos ek punto donde hemos dejado caer el content
                case MotionEventActions.Up:
                    LinearLayout.LayoutParams lParams2 = (LinearLayout.LayoutParams)contentLayout.LayoutParameters;
                    int margin = lParams2.LeftMargin;
                    int marginAbs = -margin;
                    // The drop position decides the final state. With width 500, a margin of -260
                    // gives 260 >= 250, so the content folds; a margin of -240 unfolds it.
                    if (marginAbs >= (width / 2)) plegar_content_animated();
                    else desplegar_content_animated();

                    break;
                //Movemos el content desde los pelillos
                case MotionEventActions.Move:
                    int margenFinal;
                    // finger is the proposed left margin. With width 500 and shadow 10, a finger
                    // of -200 is kept, -600 is clamped to -490, and -5 or any positive value
                    // (dragging right) becomes 0.
                    int finger = (x - _xDelta);
                    int fingerAbs = -finger;

                    if (fingerAbs <= width - shadow)
                    {
                        margenFinal = finger;
                    }
                    else
                    {
                        margenFinal = -(width - shadow);
                    }

                    if (fingerAbs < shadow)
                        margenFinal = 0;

                    int marginAbsolut = -margenFinal;
                    // This branch runs only when margenFinal ended up 0, so the content takes the
                    // full width and the shadow gets zero width.
                    if (marginAbsolut < shadow)
                    {
                        LinearLayout.LayoutParams layoutParamsContent = new LinearLayout.LayoutParams(Width + margenFinal, Height);
                        layoutParamsContent.LeftMargin = margenFinal;
                        contentLayout.LayoutParameters = layoutParamsContent;

                        LinearLayout.LayoutParams layoutParamsShadow = new LinearLayout.LayoutParams(layoutParamsContent.LeftMargin, Height);
                        contentShadow.LayoutParameters = layoutParamsShadow;

                    }
                    else
                    {
                        // When the panel is shifted, the content is widened by the shadow width,
                        // and the shadow strip takes that same width.
                        LinearLayout.LayoutParams layoutParamsContent = new LinearLayout.LayoutParams(Width + shadow, Height);
                        layoutParamsContent.LeftMargin = margenFinal;

                        contentLayout.LayoutParameters = layoutParamsContent;

                        LinearLayout.LayoutParams layoutParamsShadow = new LinearLayout.LayoutParams(shadow, Height);
                        contentShadow.LayoutParameters = layoutParamsShadow;
                    }

                    break;
                case MotionEventActions.Pointer1Down:
                    break;

                case MotionEventActions.Pointer1Up:
                    break;

                case MotionEventActions.Cancel:
                    break;

                case MotionEventActions.Outside:
                    break;
            }

            // Every event is consumed, including the pointer, cancel and outside actions that
            // change nothing.
            return true;
        }

        // Cambio de fragmento visible en el Fragment del menú 
        public void setFragment(string name, Android.App.Fragment fragment, bool back, bool cantGoOut = false)
        {

            // If the name is already in the back stack, the entry at that index is restored and
            // the stacks are cut to that index. Example: stack [A,B,C] and name B shows B and
            // leaves [A].
            Android.App.FragmentTransaction ft = ((Activity)ctx).FragmentManager.BeginTransaction();
            for (int i = 0; i < MyBackState.Count; i++)
            {

                if (name.Equals(MyBackState[i]))
                {
                    last = MyBackStack[i];
                    lastState = MyBackState[i];
                    ft.Replace(Resource.Id.contentMenu, last, lastState);
                    ft.Commit();
                    while (MyBackState.Count > i)
                    {
                        MyBackStack.RemoveAt(MyBackStack.Count - 1);
                        MyBackState.RemoveAt(MyBackState.Count - 1);
                    }
                    return;
                }
            }
            // On the first call last and lastState are still null, so with back set a null pair is
            // pushed.
            if (back)
            {
                MyBackStack.Add(last);
                MyBackState.Add(lastState);
            }

            ft.Replace(Resource.Id.contentMenu, fragment, name);
            ft.Commit();

            last = fragment;
            lastState = name;
        }

        // Volver a un fragmento
        public string GoBack(string name)
        {
            // Works like the restoring branch of setFragment, but returns the restored name, or an
            // empty string when the name is not found, in which case nothing is committed.
            Android.App.FragmentTransaction ft = ((Activity)ctx).FragmentManager.BeginTransaction();
            for (int i = 0; i < MyBackState.Count; i++)
            {

                if (name.Equals(MyBackState[i]))
                {
                    last = MyBackStack[i];
                    lastState = MyBackState[i];
                    ft.Replace(Resource.Id.contentMenu, last, lastState);
                    ft.Commit();
                    while (MyBackState.Count > i)
                    {
                        MyBackStack.RemoveAt(MyBackStack.Count - 1);
                        MyBackState.RemoveAt(MyBackState.Count - 1);
                    }
                    return lastState;
                }
            }
            return "";
        }

        // Coger un fragmento del back
        public Android.App.Fragment GetBackFragment(string name)
        {
            // The current fragment is checked before the stack, so lastState must already have
            // been set by setFragment.
            if (lastState.Equals(name)) return last;
            for (int i = 0; i < MyBackState.Count; i++)
            {

                if (name.Equals(MyBackState[i]))
                {
                    return MyBackStack[i];
                }
            }
            return null;
        }

        //Coger el ultimo inserteado
        public Android.App.Fragment GetLastFragment() { return last; }
        /// <summary>
        /// Returns the name at the top of the back stack, not the current one; the stack must not
        /// be empty.
        /// </summary>
        public string GetLastState() { return MyBackState[MyBackState.Count - 1]; }


        public int GetBackStackCount() { return MyBackStack.Count; }

        // Resetear BackStack
        public void ClearBackStack()
        {
            // Only the stacks are reset; the current fragment and its name remain in last and
            // lastState.
            MyBackStack = new List<Android.App.Fragment>();
            MyBackState = new List<string>();
        }

        // Comprobar si está plegado o no
        public bool isPlegado()
        {
            return plegado;
        }

        // Animación de plegar el menú
        public void plegar_content_animated()
        {
            Android.Util.DisplayMetrics dm = Resources.DisplayMetrics;
            LinearLayout.LayoutParams layoutParamsContentInit =
                                 (LinearLayout.LayoutParams)contentLayout.LayoutParameters;
            int margenInit = -layoutParamsContentInit.LeftMargin;
            int widthMenuTotal = (int)dm.Density * menuWidth;
            int shadow = (int)dm.Density * shadowWidth;
            // The translation covers only the distance that remains to the folded margin: with
            // width 500, shadow 10 and a current offset of 200, it moves by -290 pixels.
            Animation consAnimation = new TranslateAnimation(Dimension.RelativeToParent, 0.0f, Dimension.Absolute, -(widthMenuTotal - margenInit - shadow), Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0f);
            // The time scales with the distance left: an offset of 0 gives 500 ms, and an offset
            // of 200 of 500 gives 300 ms.
            int time = timeMax - (margenInit * timeMax / widthMenuTotal);
            consAnimation.Duration = time;
            // When the animation ends, the real margin is set to the folded position, because a
            // TranslateAnimation only moves the drawing and not the layout.
            consAnimation.AnimationEnd += delegate
            {
                contentLayout.ClearAnimation();
                LinearLayout.LayoutParams layoutParamsContentEnd =
                new LinearLayout.LayoutParams(Width + shadow, Height);
                layoutParamsContentEnd.LeftMargin =
                    -(int)dm.Density * (menuWidth - shadowWidth);
                contentLayout.LayoutParameters = layoutParamsContentEnd;
                plegado = true;
            };
            LinearLayout.LayoutParams layoutParams =
            new LinearLayout.LayoutParams(Width + shadow, Height);
            // The layout is set to the current offset and the shadow is shown before the animation
            // starts, so the content is widened by the shadow for the whole movement.
            layoutParams.LeftMargin = -margenInit;
            contentLayout.LayoutParameters = layoutParams;

            LinearLayout.LayoutParams layoutParamsShadow = new LinearLayout.LayoutParams(shadow, Height);
            contentShadow.LayoutParameters = layoutParamsShadow;

            contentLayout.StartAnimation(consAnimation);

        }

        // Animación de desplegar el menú
        public void desplegar_content_animated()
        {
            Android.Util.DisplayMetrics dm = Resources.DisplayMetrics;
            LinearLayout.LayoutParams layoutParamsContentInit =
                                 (LinearLayout.LayoutParams)contentLayout.LayoutParameters;
            int margenInit = -layoutParamsContentInit.LeftMargin;
            // The divisor includes the shadow, so it differs from the one used in plegar. Example
            // with density 2, menuWidth 250 and an offset of 490: 490*500/520 gives 471 ms, and an
            // offset of 0 gives a zero-length animation.
            int widthMenuTotal = (int)dm.Density * (menuWidth + shadowWidth);
            Animation consAnimation = new TranslateAnimation(Dimension.RelativeToParent, 0.0f, Dimension.Absolute, margenInit, Dimension.RelativeToParent, 0, Dimension.RelativeToParent, 0f);
            int time = margenInit * timeMax / widthMenuTotal;
            consAnimation.Duration = time;
            // At the end the margin returns to 0, the content takes the plain width and the shadow
            // collapses to zero width.
            consAnimation.AnimationEnd += delegate
            {
                contentLayout.ClearAnimation();
                LinearLayout.LayoutParams layoutParamsContentEnd =
                new LinearLayout.LayoutParams(Width, Height);

                LinearLayout.LayoutParams layoutParamsContenShadowEnd =
                    new LinearLayout.LayoutParams(0, Height);
                contentShadow.LayoutParameters = layoutParamsContenShadowEnd;
                layoutParamsContentEnd.LeftMargin = 0;
                contentLayout.LayoutParameters = layoutParamsContentEnd;
                plegado = false;
            };
            contentLayout.StartAnimation(consAnimation);
        }

        public void SetTitulo(string newValue)
        {
            String primera = string.Empty;
            String segunda = string.Empty;
            // The first word goes to the bold view and the rest to the light view. Example: "Mis
            // servicios activos" gives "Mis" and "servicios activos ", with a trailing space from
            // the loop. With no space, the whole text is bold and the light view is cleared.
            if (newValue.IndexOf(' ') == -1)
            {
                primera = newValue;
            }
            else
            {
                primera = newValue.Substring(0, newValue.IndexOf(" ", StringComparison.Ordinal));
                String[] words = newValue.Split(' ');
                StringBuilder sb = new StringBuilder();
                for (int i = 1; i < words.Length; ++i)
                {
                    sb.Append(words[i] + " ");
                }

                segunda = sb.ToString();
            }
            tituloBold.Text = primera;
            tituloLight.Text = segunda;

        }

        public void SetNombre(string texto)
        {
            // The text is inserted unescaped into the HTML, so any markup in it is rendered as
            // markup.
            nombre.TextFormatted = Html.FromHtml("<strong>Nombre:</strong> " + texto);
        }

        public void SetNumeroUsuario(string texto)
        {
            usuario.TextFormatted = Html.FromHtml("<strong>Nº de usuario:</strong> " + texto);
        }

        public void MostrarAtras(bool mostrar)
        {
            // Invisible keeps the button's layout space, so the header layout does not shift when
            // the button is hidden.
            if (mostrar)
                buttonAtras.Visibility = ViewStates.Visible;
            else
                buttonAtras.Visibility = ViewStates.Invisible;
        }

        public void BorrarHeader()
        {
            // Also used to blank the header: both buttons are hidden and the title is cleared
            // through SetTitulo's no-space path.
            buttonAtras.Visibility = ViewStates.Invisible;
            buttonMenu.Visibility = ViewStates.Invisible;
            SetTitulo(string.Empty);
        }

        void MostrarNoPuedeSalirDialog()
        {
            Util.showDialog(ctx, "Cambiar estado", "Debe realizar un cambio de estado antes de salir de la pantalla.");
        }
        void MostrarNoPuedeSalirDialogCitas()
        {
            Util.showDialog(ctx, "Citas de servicio", "Debe citar al cliente antes de salir de la ventana.");
        }
    }
}
