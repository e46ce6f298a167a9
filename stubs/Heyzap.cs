// Stand-in for the Heyzap ad network (HeyzapAds, HZBannerAd, HZInterstitialAd, HZIncentivizedAd):
// writes one line for each ad it shows or hides, and keeps which rewarded videos are fetched.
using System;
using System.Collections.Generic;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start( string publisherId , int opciones ) => Console.WriteLine( "anuncios: red iniciada" );
}

public class HZBannerAd
{
	public const string POSITION_BOTTOM = "bottom";

	public static void show( string posicion ) => Console.WriteLine( "anuncio: banner mostrado (" + posicion + ")" );

	public static void hide() => Console.WriteLine( "anuncio: banner oculto" );
}

public class HZInterstitialAd
{
	public static void show( string tag ) => Console.WriteLine( "anuncio: intersticial" );
}

public class HZIncentivizedAd
{
	static HashSet<string> cargados = new HashSet<string>();

	public static void fetch( string tag ) => cargados.Add( tag );

	public static bool isAvailable( string tag ) => cargados.Contains( tag );

	/// <summary>
	/// A shown video is used up: the next one must be fetched.
	/// </summary>
	public static void show( string tag )
	{
		if( cargados.Remove( tag ) )
		{
			Console.WriteLine( "anuncio: video" );
		}
	}
}
