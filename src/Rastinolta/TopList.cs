using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace Rastinolla
{
	/// <summary>
	/// Structure pisteille, jota käytetään pisteiden tallentamiseen tiedostoon.
	/// </summary>
	public struct Tulos
	{
		public string pelaaja;
		public int pisteet;
	}


	/// <summary>
	/// Tuloslista, joka voidaan lukea tiedostosta, kirjoittaa tiedostoon
	/// ja näyttää käyttäjälle.
	/// </summary>
	class TopList
	{
		/// <summary>
		/// When true, higher points rank first; otherwise lower points rank first.
		/// </summary>
		private bool suurimmatEnsin;
		private int montakoPidetaanListalla;
		private int tarkistusNumero;
		
		private ArrayList tulokset = new ArrayList();


		public TopList(int montakoPidetaanListalla, int tarkistusNumero, bool suurimmatEnsin)
		{
			this.montakoPidetaanListalla = montakoPidetaanListalla;
			this.tarkistusNumero = tarkistusNumero;
			this.suurimmatEnsin = suurimmatEnsin;
		}


		/// <summary>
		/// Lisää tuloksen oikealle paikalle listalla ja rajoittaa
		/// listan pituuden, jos pituus on annettu (0 = rajaton).
		/// </summary>
		/// <param name="pelaaja">Pelaajan nimi</param>
		/// <param name="pisteet">Lisättävät pisteet</param>
		/// <returns>Palauttaa true jos lisäys onnistui, muuten false.</returns>
		public bool lisaaTulos(string pelaaja, int pisteet)
		{
			Tulos uusi;
			uusi.pelaaja  = pelaaja;
			uusi.pisteet = pisteet;


			// Counting the entries that rank at or ahead of the new score puts it after equal
			// scores, so an earlier result keeps the higher place on a tie.
			int paikka = 0;
			foreach (Tulos t in tulokset)
				if (suurimmatEnsin)
				{
					if (t.pisteet >= uusi.pisteet)
						paikka++;
				}
				else
				{
					if (t.pisteet <= uusi.pisteet)
						paikka++;
				}
			


			// A score that would land at or past the last kept place is rejected and the list is
			// left as it was. A limit of 0 means no limit.
			if (paikka < montakoPidetaanListalla || montakoPidetaanListalla == 0)
			{
				tulokset.Insert(paikka, uusi);
			
				if (montakoPidetaanListalla > 0)
				{
					while (tulokset.Count > montakoPidetaanListalla)
					{
						tulokset.RemoveAt(tulokset.Count - 1);
					}
				}
				return true;
			}
			else
				return false;
		}


		/// <summary>
		/// Laskee tulokselle tarkistusnumeron.
		/// </summary>
		/// <param name="pelaaja">Pelaajan nimi</param>
		/// <param name="pisteet">Pelaajan pisteet</param>
		/// <returns>Tarkistusnumero</returns>
		private int laskeTarkistusNumero(string pelaaja, int pisteet)
		{
			int tarkistus = this.tarkistusNumero;
			int nimenNumero = 0;
			// Character codes are folded with multiplier 31. Example with tarkistusNumero 7, name
			// "b" (code 98) and 3 points: (7 + 98) * 7 * 3 = 2205. Zero points always give 0.
			foreach (char merkki in pelaaja)
				nimenNumero = nimenNumero * 31 + merkki;
			tarkistus = tarkistus + nimenNumero;
			tarkistus = tarkistus * tarkistusNumero * pisteet;

			return Math.Abs(tarkistus);
		}


		/// <summary>
		/// Lukee tulokset annetusta tiedostosta. Tulokset, joiden
		/// tarkistusnumero ei täsmää, jätetään pois.
		/// </summary>
		/// <param name="tiedostonNimi">Luettavan tiedoston nimi.</param>
		public void lueTiedosto(string tiedostonNimi)
		{
			// A missing or unreadable file leaves the list unchanged.
			try
			{
				StreamReader sr = File.OpenText(tiedostonNimi);
				string pelaaja = null;

				// Each record is three lines: name, points, check number. A trailing partial
				// record ends reading.
				while ((pelaaja = sr.ReadLine()) != null)
				{
					string p = sr.ReadLine();
					string t  = sr.ReadLine();

					if (p  == null || t == null)
						break;
					
					try
					{
						// A bad number or a check mismatch drops only that record. Kept records go
						// through lisaaTulos, so order and limit are re-applied on top of entries
						// already held.
						int pisteet = int.Parse(p);
						int tarkistus = int.Parse(t);

						if (tarkistus == laskeTarkistusNumero(pelaaja, pisteet))
							lisaaTulos(pelaaja, pisteet);
					}
					catch (Exception)
					{	}
				}
				sr.Close();
			}
			catch (Exception)
			{	}
		}


		/// <summary>
		/// Kirjoittaa tulokset tarkistusnumeroineen tiedostoon.
		/// </summary>
		/// <param name="tiedostonNimi">Tiedoston nimi, jonne kirjoitetaan tiedot.</param>
		public void kirjoitaTiedostoon(string tiedostonNimi)
		{
			try
			{
				FileInfo tiedosto = new FileInfo(tiedostonNimi);
				// CreateText replaces earlier contents. The layout written here is what
				// lueTiedosto reads back.
				StreamWriter sw = tiedosto.CreateText();

				foreach (Tulos t in tulokset)
				{
					sw.WriteLine(t.pelaaja);
					sw.WriteLine(t.pisteet);
					sw.WriteLine(laskeTarkistusNumero(t.pelaaja, t.pisteet));
				}

				sw.Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Naytetaan tuloslista.
		/// </summary>
		/// <param name="otsikko">Näytettävän listan otsikko.</param>
		public void nayta(string otsikko)
		{
			// The two strings get one line per entry, so names and points line up row by row.
			string nimet = "";
			string pisteet = "";
			
			int sija = 1;
			foreach (Tulos t in tulokset)
			{
				nimet = nimet + sija + ". " + t.pelaaja + "\n";
				pisteet = pisteet + t.pisteet + "\n";
				sija++;
			}
			TopListView naytto = new TopListView(otsikko, nimet, pisteet);
			naytto.ShowDialog();
		}
	}
}
