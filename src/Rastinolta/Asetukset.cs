using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Rastinolla
{
	/// <summary>
	/// Asetusikkuna: pelityyppi, muokatun pelin koko ja rivin pituus
	/// sekä neljän pelaajan nimet, tyypit ja taidot.
	/// </summary>
	public class Asetukset : Form
	{
		/// <summary>
		/// Pelaajatyyppien nimet Tyyppi-luettelon järjestyksessä.
		/// </summary>
		private static string[] tyyppiNimet_ = { "Ihminen", "Tietokone", "Ei mukana" };

		internal ComboBox pelityyppi_;
		internal NumericUpDown leveys_;
		internal NumericUpDown korkeus_;
		internal NumericUpDown rivi_;
		internal TextBox[] nimet_ = new TextBox[4];
		internal ComboBox[] tyypit_ = new ComboBox[4];
		internal NumericUpDown[] taidot_ = new NumericUpDown[4];
		internal Label viesti_ = new Label();

		/// <summary>
		/// OK:lla luodut uudet pelaajat.
		/// </summary>
		internal ArrayList pelaajat_;


		/// <summary>
		/// Luo asetusikkunan, joka näyttää pääikkunan nykyiset asetukset.
		/// </summary>
		/// <param name="ikkuna">Pääikkuna, jonka asetukset näytetään.</param>
		public Asetukset(Paaikkuna ikkuna)
		{
			Text = "Asetukset";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 340);

			lisaa(new Label(), "Pelityyppi:", 10, 13, 95);
			pelityyppi_ = valinta(Paaikkuna.tyyppiNimet_, (int)ikkuna.pelityyppi_, 110, 10, 120);
			lisaa(new Label(), "Leveys:", 10, 43, 95);
			leveys_ = luku(3, 30, ikkuna.leveys_, 110, 40);
			lisaa(new Label(), "Korkeus:", 10, 73, 95);
			korkeus_ = luku(3, 30, ikkuna.korkeus_, 110, 70);
			lisaa(new Label(), "Rivin pituus:", 10, 103, 95);
			rivi_ = luku(3, 10, ikkuna.rivi_, 110, 100);

			lisaa(new Label(), "Nimi", 90, 138, 120);
			lisaa(new Label(), "Tyyppi", 220, 138, 100);
			lisaa(new Label(), "Taito", 330, 138, 60);
			for (int i = 0; i < 4; i++)
			{
				Pelaaja pelaaja = (Pelaaja)ikkuna.pelaajat_[i];
				int y = 160 + 30 * i;
				lisaa(new Label(), "Pelaaja " + (i + 1), 10, y + 3, 75);
				nimet_[i] = new TextBox();
				lisaa(nimet_[i], pelaaja.annaNimi(), 90, y, 120);
				tyypit_[i] = valinta(tyyppiNimet_, (int)pelaaja.annaTyyppi(), 220, y, 100);
				taidot_[i] = luku(1, 3, Math.Max(1, pelaaja.annaTaito()), 330, y);
			}

			viesti_.ForeColor = Color.Red;
			lisaa(viesti_, "", 10, 282, 380);

			Button ok = new Button();
			lisaa(ok, "OK", 210, 305, 85);
			ok.Click += new EventHandler(ok_Click);
			AcceptButton = ok;

			Button peruuta = new Button();
			lisaa(peruuta, "Peruuta", 305, 305, 85);
			peruuta.DialogResult = DialogResult.Cancel;
			CancelButton = peruuta;
		}


		/// <summary>
		/// Lisää ohjaimen ikkunaan annettuun paikkaan.
		/// </summary>
		/// <param name="ohjain">Lisättävä ohjain.</param>
		/// <param name="teksti">Ohjaimen teksti, null jättää tekstin asettamatta.</param>
		/// <param name="x">Vasen reuna.</param>
		/// <param name="y">Yläreuna.</param>
		/// <param name="leveys">Leveys.</param>
		private void lisaa(Control ohjain, string teksti, int x, int y, int leveys)
		{
			if (teksti != null)
				ohjain.Text = teksti;
			ohjain.Location = new Point(x, y);
			ohjain.Width = leveys;
			Controls.Add(ohjain);
		}


		/// <summary>
		/// Lisää pudotusvalikon, josta on valittu annettu vaihtoehto.
		/// </summary>
		/// <returns>Lisätty valikko.</returns>
		private ComboBox valinta(string[] vaihtoehdot, int valittu, int x, int y, int leveys)
		{
			ComboBox valikko = new ComboBox();
			valikko.DropDownStyle = ComboBoxStyle.DropDownList;
			valikko.Items.AddRange(vaihtoehdot);
			valikko.SelectedIndex = valittu;
			lisaa(valikko, null, x, y, leveys);
			return valikko;
		}


		/// <summary>
		/// Lisää lukukentän, jonka arvo on annetuissa rajoissa.
		/// </summary>
		/// <returns>Lisätty lukukenttä.</returns>
		private NumericUpDown luku(int pienin, int suurin, int arvo, int x, int y)
		{
			NumericUpDown kentta = new NumericUpDown();
			kentta.Minimum = pienin;
			kentta.Maximum = suurin;
			kentta.Value = arvo;
			lisaa(kentta, null, x, y, 60);
			return kentta;
		}


		/// <summary>
		/// Luo uudet pelaajat ja sulkee ikkunan. Jos peliin jää alle kaksi
		/// pelaajaa, ikkuna jää auki ja näyttää syyn.
		/// </summary>
		internal void ok_Click(object sender, EventArgs e)
		{
			ArrayList pelaajat = new ArrayList();
			int mukana = 0;
			for (int i = 0; i < 4; i++)
			{
				Pelaaja pelaaja = new Pelaaja((Tyyppi)tyypit_[i].SelectedIndex, nimet_[i].Text);
				pelaaja.asetaTaito(pelaaja.annaTyyppi() == Tyyppi.TIETOKONE ? (int)taidot_[i].Value : 0);
				if (pelaaja.annaTyyppi() != Tyyppi.EI_MUKANA)
					mukana++;
				pelaajat.Add(pelaaja);
			}

			if (mukana < 2)
			{
				viesti_.Text = "Peliin tarvitaan vähintään kaksi pelaajaa.";
				return;
			}
			pelaajat_ = pelaajat;
			DialogResult = DialogResult.OK;
		}
	}
}
