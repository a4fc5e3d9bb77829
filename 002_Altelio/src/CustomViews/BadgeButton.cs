/*
 * Builds a Button from badgebutton_layout and gives it a square size of the badgeSize dimension.
 * It is pinned to the top-right of a RelativeLayout parent, with the horizontal activity margin on
 * every side. The button starts hidden; SetNum either shows it with a text or hides it.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.CustomViews {
    class BadgeButton {

        private LayoutInflater layInf;
        public Button View { get; private set; }

        public BadgeButton(Context ctx) {
            layInf = LayoutInflater.FromContext(ctx);
            View = (Button)layInf.Inflate(Resource.Layout.badgebutton_layout, null);
            View.Visibility = ViewStates.Invisible;
            int size = (int)ctx.Resources.GetDimension(Resource.Dimension.badgeSize);

            RelativeLayout.LayoutParams param = new RelativeLayout.LayoutParams(size, size);
            param.AddRule(LayoutRules.AlignParentRight);
            param.AddRule(LayoutRules.AlignParentTop);
            int margin = (int)ctx.Resources.GetDimension(Resource.Dimension.activity_horizontal_margin);
            param.SetMargins(margin, margin, margin, margin);
            View.LayoutParameters = param;
        }

        public void SetNum(string num) {
            // num must not be null, because Equals is called on it. An empty string hides the
            // badge and leaves its previous text in place.
            if (!num.Equals(string.Empty)) {
                View.Visibility = ViewStates.Visible;
                View.Text = num;
            } else
                View.Visibility = ViewStates.Invisible;
        }

    }
}
