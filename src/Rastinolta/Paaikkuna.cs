using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Rastinolla
{
	/// <summary>
	/// Pelin pääikkuna, joka näyttää pelilaudan ja pelaa erät.
	/// </summary>
	public class Paaikkuna : Form
	{
		/// <summary>
		/// Pelityyppien nimet Pelityyppi-luettelon järjestyksessä.
		/// </summary>
		internal static string[] tyyppiNimet_ = { "Helppo", "Keskitaso", "Vaativa", "Muokattu" };

		/// <summary>
		/// Pelaajien merkkien nimet pelaajan numeron mukaan.
		/// </summary>
		private static string[] merkit_ = { "X", "O", "neliö", "kolmio" };

		/// <summary>
		/// Pelaajien merkkien värit pelaajan numeron mukaan.
		/// </summary>
		private static Color[] varit_ = { Color.Red, Color.Blue, Color.Green, Color.Purple };

		/// <summary>
		/// Helpon, keskitason ja vaativan pelin laudan koko.
		/// </summary>
		private static int[] koot_ = { 3, 10, 20 };

		/// <summary>
		/// Helpon, keskitason ja vaativan pelin voittorivin pituus.
		/// </summary>
		private static int[] rivit_ = { 3, 4, 5 };

		/// <summary>
		/// Helpon, keskitason ja vaativan pelin tuloslistojen tarkistusnumerot.
		/// </summary>
		private static int[] tarkistusNumerot_ = { 3517, 4721, 5903 };

		internal Pelityyppi pelityyppi_ = Pelityyppi.HELPPO;
		internal int leveys_;
		internal int korkeus_;
		internal int rivi_;
		internal ArrayList pelaajat_ = new ArrayList();
		internal Pelilauta lauta_;

		/// <summary>
		/// Vuorossa olevan pelaajan numero 1 - 4.
		/// </summary>
		internal int vuoro_;

		/// <summary>
		/// Erän tulos: 0 kesken, 1 - 4 voittajan numero, 9 tasapeli.
		/// </summary>
		internal int tulos_;

		/// <summary>
		/// Erän siirrot Rasti-objekteina.
		/// </summary>
		internal ArrayList siirrot_;

		/// <summary>
		/// Korostettavat vihjeruudut Point-objekteina.
		/// </summary>
		internal ArrayList vihjeet_;

		/// <summary>
		/// Helpon, keskitason ja vaativan pelin tuloslistat.
		/// </summary>
		internal TopList[] tuloslistat_ = new TopList[3];

		private Panel lautaPaneeli_ = new Panel();
		internal StatusBar tilarivi_ = new StatusBar();


		/// <summary>
		/// Käynnistää pelin.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Paaikkuna());
		}


		/// <summary>
		/// Luo ikkunan valikkoineen, pelaajat ja tuloslistat sekä aloittaa erän.
		/// </summary>
		public Paaikkuna()
		{
			ClientSize = new Size(500, 520);
			MainMenu valikko = new MainMenu();
			MenuItem peli = valikko.MenuItems.Add("Peli");
			peli.MenuItems.Add("Uusi peli", new EventHandler(uusiPeli_Click));
			peli.MenuItems.Add("Asetukset…", new EventHandler(asetukset_Click));
			peli.MenuItems.Add("Vihje", new EventHandler(vihje_Click));
			peli.MenuItems.Add("Peru siirto", new EventHandler(peru_Click));
			peli.MenuItems.Add("Tuloslista", new EventHandler(tuloslista_Click));
			peli.MenuItems.Add("Lopeta", new EventHandler(lopeta_Click));
			Menu = valikko;

			lautaPaneeli_.Dock = DockStyle.Fill;
			lautaPaneeli_.BackColor = Color.White;
			lautaPaneeli_.Paint += new PaintEventHandler(lautaPaneeli_Paint);
			lautaPaneeli_.MouseUp += new MouseEventHandler(lautaPaneeli_MouseUp);
			lautaPaneeli_.Resize += new EventHandler(lautaPaneeli_Resize);
			Controls.Add(lautaPaneeli_);
			Controls.Add(tilarivi_);

			pelaajat_.Add(new Pelaaja(Tyyppi.IHMINEN, "Pelaaja 1"));
			pelaajat_.Add(new Pelaaja(Tyyppi.TIETOKONE, "Pelaaja 2"));
			pelaaja(2).asetaTaito(2);
			pelaajat_.Add(new Pelaaja(Tyyppi.EI_MUKANA, "Pelaaja 3"));
			pelaajat_.Add(new Pelaaja(Tyyppi.EI_MUKANA, "Pelaaja 4"));

			for (int i = 0; i < 3; i++)
			{
				tuloslistat_[i] = new TopList(10, tarkistusNumerot_[i], false);
				tuloslistat_[i].lueTiedosto(tiedostonNimi(i));
			}
			uusiPeli();
		}


		/// <summary>
		/// Palauttaa pelityypin tuloslistan tiedoston nimen ohjelman vierestä.
		/// </summary>
		/// <param name="tyyppi">Pelityypin numero 0 - 2.</param>
		/// <returns>Tiedoston nimi polkuineen.</returns>
		internal static string tiedostonNimi(int tyyppi)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tuloslista_" + tyyppiNimet_[tyyppi] + ".txt");
		}


		/// <summary>
		/// Palauttaa pelaajan numeron mukaan.
		/// </summary>
		/// <param name="numero">Pelaajan numero 1 - 4.</param>
		/// <returns>Pelaaja.</returns>
		private Pelaaja pelaaja(int numero)
		{
			return (Pelaaja)pelaajat_[numero - 1];
		}


		/// <summary>
		/// Aloittaa uuden erän pelityypin laudalla. Pelaaja 1 tai
		/// ensimmäinen mukana oleva pelaaja aloittaa.
		/// </summary>
		internal void uusiPeli()
		{
			if (pelityyppi_ != Pelityyppi.MUOKATTU)
			{
				leveys_ = koot_[(int)pelityyppi_];
				korkeus_ = koot_[(int)pelityyppi_];
				rivi_ = rivit_[(int)pelityyppi_];
			}
			Text = "Rastinolla - " + tyyppiNimet_[(int)pelityyppi_];
			lauta_ = new Pelilauta(leveys_, korkeus_);
			siirrot_ = new ArrayList();
			vihjeet_ = new ArrayList();
			tulos_ = 0;
			vuoro_ = 0;
			seuraavaVuoro();
			koneetPelaavat();
			paivita();
		}


		/// <summary>
		/// Antaa vuoron seuraavalle mukana olevalle pelaajalle.
		/// </summary>
		private void seuraavaVuoro()
		{
			do
				vuoro_ = vuoro_ % 4 + 1;
			while (pelaaja(vuoro_).annaTyyppi() == Tyyppi.EI_MUKANA);
		}


		/// <summary>
		/// Asettaa vuorossa olevan pelaajan rastin ruutuun ja tarkistaa,
		/// päättyikö erä. Voittaja saa erävoiton, ja ihmisen voitto
		/// viedään pelityypin tuloslistalle.
		/// </summary>
		/// <param name="x">X koordinaatti</param>
		/// <param name="y">Y koordinaatti</param>
		/// <returns>False, jos rastia ei voi asettaa.</returns>
		private bool merkitse(int x, int y)
		{
			Rasti rasti = new Rasti(x, y, vuoro_);
			if (tulos_ != 0 || !lauta_.aseta(rasti))
				return false;
			siirrot_.Add(rasti);
			vihjeet_.Clear();

			tulos_ = lauta_.tarkistaVoittaja(rivi_);
			if (tulos_ == 0)
				seuraavaVuoro();
			else if (tulos_ != 9)
			{
				Pelaaja voittaja = pelaaja(tulos_);
				voittaja.lisaaEraVoitto();
				if (voittaja.annaTyyppi() == Tyyppi.IHMINEN && pelityyppi_ != Pelityyppi.MUOKATTU)
				{
					TopList lista = tuloslistat_[(int)pelityyppi_];
					lista.lisaaTulos(voittaja.annaNimi(), lauta_.laskePelaajanRastit(tulos_));
					lista.kirjoitaTiedostoon(tiedostonNimi((int)pelityyppi_));
				}
			}
			return true;
		}


		/// <summary>
		/// Vuorossa olevat tietokonepelaajat tekevät siirtonsa.
		/// </summary>
		private void koneetPelaavat()
		{
			while (tulos_ == 0 && pelaaja(vuoro_).annaTyyppi() == Tyyppi.TIETOKONE)
			{
				Point p = lauta_.haeParhaatKoordinaatit(vuoro_, rivi_, pelaaja(vuoro_).annaTaito());
				merkitse(p.X, p.Y);
			}
		}


		/// <summary>
		/// Vuorossa oleva ihminen merkitsee ruudun, ja tietokoneet vastaavat.
		/// Merkittyyn ruutuun tai päättyneen erän jälkeen ei tapahdu mitään.
		/// </summary>
		/// <param name="x">X koordinaatti</param>
		/// <param name="y">Y koordinaatti</param>
		internal void klikkaa(int x, int y)
		{
			if (merkitse(x, y))
			{
				koneetPelaavat();
				paivita();
			}
		}


		/// <summary>
		/// Päivittää tilarivin ja piirtää laudan uudelleen.
		/// </summary>
		private void paivita()
		{
			string teksti;
			if (tulos_ == 9)
				teksti = "Tasapeli.";
			else if (tulos_ != 0)
				teksti = pelaaja(tulos_).annaNimi() + " voitti!";
			else
				teksti = "Vuorossa: " + pelaaja(vuoro_).annaNimi();

			for (int i = 1; i <= 4; i++)
			{
				if (pelaaja(i).annaTyyppi() != Tyyppi.EI_MUKANA)
					teksti += "    " + pelaaja(i).annaNimi() + " (" + merkit_[i - 1] + "): " + pelaaja(i).annaEravoitot();
			}
			tilarivi_.Text = teksti;
			lautaPaneeli_.Invalidate();
		}


		/// <summary>
		/// Palauttaa ruudun sivun pituuden pikseleinä.
		/// </summary>
		/// <returns>Ruudun koko.</returns>
		private int ruudunKoko()
		{
			return Math.Max(1, Math.Min(lautaPaneeli_.ClientSize.Width / leveys_, lautaPaneeli_.ClientSize.Height / korkeus_));
		}


		/// <summary>
		/// Piirtää pelaajan merkin suorakulmioon.
		/// </summary>
		/// <param name="g">Piirtopinta.</param>
		/// <param name="numero">Pelaajan numero 1 - 4.</param>
		/// <param name="r">Merkin paikka.</param>
		private void piirraMerkki(Graphics g, int numero, Rectangle r)
		{
			using (Pen kyna = new Pen(varit_[numero - 1], 3))
			{
				if (numero == 1)
				{
					g.DrawLine(kyna, r.Left, r.Top, r.Right, r.Bottom);
					g.DrawLine(kyna, r.Left, r.Bottom, r.Right, r.Top);
				}
				else if (numero == 2)
					g.DrawEllipse(kyna, r);
				else if (numero == 3)
					g.DrawRectangle(kyna, r);
				else
					g.DrawPolygon(kyna, new Point[] { new Point(r.Left + r.Width / 2, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom) });
			}
		}


		/// <summary>
		/// Piirtää vihjeruudut pisteineen, ruudukon, rastit ja voittorivin.
		/// </summary>
		private void lautaPaneeli_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int koko = ruudunKoko();
			foreach (Point p in vihjeet_)
			{
				g.FillRectangle(Brushes.Yellow, p.X * koko, p.Y * koko, koko, koko);
				g.DrawString(lauta_.laskePisteetKoordinaatille(p.X, p.Y, vuoro_, rivi_).ToString(), Font, Brushes.Black, p.X * koko, p.Y * koko);
			}

			for (int x = 0; x < leveys_; x++)
			{
				for (int y = 0; y < korkeus_; y++)
				{
					g.DrawRectangle(Pens.Gray, x * koko, y * koko, koko, koko);
					if (lauta_.hae(x, y) != 0)
						piirraMerkki(g, lauta_.hae(x, y), new Rectangle(x * koko + koko / 5, y * koko + koko / 5, koko * 3 / 5, koko * 3 / 5));
				}
			}

			if (tulos_ != 0 && tulos_ != 9)
			{
				Point alku = lauta_.haeVoittorivinAlkuKohta();
				Suunta suunta = lauta_.haeVoittorivinSuunta();
				int dx = (suunta == Suunta.ALAS) ? 0 : (suunta == Suunta.VASEN_ALAS) ? -1 : 1;
				int dy = (suunta == Suunta.OIKEA) ? 0 : 1;
				int n = lauta_.haeVoittorivinPituus() - 1;
				using (Pen kyna = new Pen(Color.Black, 5))
					g.DrawLine(kyna, alku.X * koko + koko / 2, alku.Y * koko + koko / 2,
						(alku.X + dx * n) * koko + koko / 2, (alku.Y + dy * n) * koko + koko / 2);
			}
		}


		/// <summary>
		/// Muuttaa hiiren napsautuksen ruuduksi.
		/// </summary>
		private void lautaPaneeli_MouseUp(object sender, MouseEventArgs e)
		{
			klikkaa(e.X / ruudunKoko(), e.Y / ruudunKoko());
		}


		/// <summary>
		/// Piirtää laudan uudelleen ikkunan koon muuttuessa.
		/// </summary>
		private void lautaPaneeli_Resize(object sender, EventArgs e)
		{
			lautaPaneeli_.Invalidate();
		}


		/// <summary>
		/// Aloittaa uuden erän samalla pelityypillä.
		/// </summary>
		private void uusiPeli_Click(object sender, EventArgs e)
		{
			uusiPeli();
		}


		/// <summary>
		/// Avaa asetukset, ja OK:lla aloittaa uuden erän uusilla asetuksilla.
		/// </summary>
		private void asetukset_Click(object sender, EventArgs e)
		{
			Asetukset asetukset = new Asetukset(this);
			if (asetukset.ShowDialog(this) == DialogResult.OK)
				kaytaAsetuksia(asetukset);
		}


		/// <summary>
		/// Ottaa asetusikkunan pelityypin, koon ja pelaajat käyttöön
		/// ja aloittaa uuden erän.
		/// </summary>
		/// <param name="asetukset">Hyväksytty asetusikkuna.</param>
		internal void kaytaAsetuksia(Asetukset asetukset)
		{
			pelityyppi_ = (Pelityyppi)asetukset.pelityyppi_.SelectedIndex;
			leveys_ = (int)asetukset.leveys_.Value;
			korkeus_ = (int)asetukset.korkeus_.Value;
			rivi_ = (int)asetukset.rivi_.Value;
			pelaajat_ = asetukset.pelaajat_;
			uusiPeli();
		}


		/// <summary>
		/// Korostaa vuorossa olevalle ihmiselle parhaat ruudut pisteineen.
		/// </summary>
		internal void vihje_Click(object sender, EventArgs e)
		{
			if (tulos_ != 0 || pelaaja(vuoro_).annaTyyppi() != Tyyppi.IHMINEN)
				return;
			lauta_.haeParhaatKoordinaatit(vuoro_, rivi_, 3);
			vihjeet_ = new ArrayList(lauta_.annaVihjeruudut());
			paivita();
		}


		/// <summary>
		/// Perii viimeisen ihmisen siirron ja sen jälkeiset tietokoneen siirrot
		/// ja antaa vuoron takaisin sille ihmiselle.
		/// </summary>
		internal void peru_Click(object sender, EventArgs e)
		{
			int i = siirrot_.Count - 1;
			while (i >= 0 && pelaaja(((Rasti)siirrot_[i]).pelaaja).annaTyyppi() != Tyyppi.IHMINEN)
				i--;
			if (tulos_ != 0 || i < 0)
				return;

			vuoro_ = ((Rasti)siirrot_[i]).pelaaja;
			for (int j = siirrot_.Count - 1; j >= i; j--)
				lauta_.poista(((Rasti)siirrot_[j]).x, ((Rasti)siirrot_[j]).y);
			siirrot_.RemoveRange(i, siirrot_.Count - i);
			vihjeet_.Clear();
			paivita();
		}


		/// <summary>
		/// Näyttää pelityypin tuloslistan. Muokatulla pelillä ei ole listaa.
		/// </summary>
		private void tuloslista_Click(object sender, EventArgs e)
		{
			if (pelityyppi_ != Pelityyppi.MUOKATTU)
				tuloslistat_[(int)pelityyppi_].nayta(tyyppiNimet_[(int)pelityyppi_]);
		}


		/// <summary>
		/// Sulkee ohjelman.
		/// </summary>
		private void lopeta_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
