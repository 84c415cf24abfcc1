/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML and handles two taps: one
 * navigates to the Cikis menu entry, the other leaves this page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static BelsaNor.RootPage;
using BelsaNor.Models;
using Xamarin.Essentials;


using BelsaNor.Controls;
using BelsaNor.ViewModels;

namespace BelsaNor.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProfilDuzenlePage : ContentPage
	{	
        public ProfilDuzenlePage ()
		{
			InitializeComponent ();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
			// NavigateAsync comes from the static import of RootPage, not from this page.
			NavigateAsync(MenuType.Cikis, false);
        }

        private void Geri_Tapped(object sender, EventArgs e)
        {
			// Returns to the page beneath this one on the navigation stack.
			Navigation.PopAsync();
        }
	}
}
