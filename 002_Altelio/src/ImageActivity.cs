/*
 * Shows one photo in landscape: OnCreate sets the layout, wires the back button to Finish, then
 * loads the path from the "bitmap" extra through FragmentAdjuntarFicheros.GetImageBitmapFromUrl.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
namespace Altelio
{
	//Clase que contiene la funcionalidad necesaria para visualizar una foto
	[Activity(Label = "ImageActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Landscape)]
	public class ImageActivity : Activity
	{
		ImageView image;
		string url;

		protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
		   
		    SetContentView(Resource.Layout.imagelayout);

			Button button = FindViewById<Button>(Resource.Id.volver);
			button.Click += (sender, e) =>
			{
				Finish();
			};
		   
			String path = Intent.GetStringExtra("bitmap");
			// OnCreate is async void, so the screen appears first and the image fills in once
			// loading finishes.
			var imageBitmap = await FragmentAdjuntarFicheros.GetImageBitmapFromUrl(path);
			image = FindViewById<ImageView>(Resource.Id.mostrar_imagen);
			image.SetImageBitmap(imageBitmap);
		}
	}
}
