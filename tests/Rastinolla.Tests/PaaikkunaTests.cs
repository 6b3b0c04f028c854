/*
 * Drives the main window through its internal entry points, starting each test from the setup the
 * constructor creates: human player 1, computer player 2 with skill 2, players 3 and 4 out, on the
 * 3 by 3 easy board with rows of three. Clicks, undo, hint and the settings dialog's OK are called
 * directly, and the board, move list, turn and status text are checked afterwards.
 */
using System.IO;
using System.Linq;
using Rastinolla;
using Xunit;

namespace Rastinolla.Tests
{
	/// <summary>
	/// Pääikkunan pelaamat erät, kuten Main sen luo.
	/// </summary>
	public class PaaikkunaTests
	{
		[Fact]
		public void IhmisenSiirtoJaKoneenVastaus()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			ikkuna.klikkaa(0, 0);
			Assert.Equal(1, ikkuna.lauta_.hae(0, 0));
			// Player 1 starts, so inside klikkaa the click is followed by exactly one computer
			// move before the turn comes back to the human.
			Assert.Equal(1, ikkuna.lauta_.laskePelaajanRastit(2));
			Assert.Equal(1, ikkuna.vuoro_);
		}

		[Fact]
		public void MerkittyRuutuEiKelpaa()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			ikkuna.klikkaa(0, 0);
			Rasti kone = (Rasti)ikkuna.siirrot_[1];
			// The computer's square is already taken, so merkitse refuses it: no move is recorded
			// and the turn stays with player 1.
			ikkuna.klikkaa(kone.x, kone.y);
			Assert.Equal(2, ikkuna.siirrot_.Count);
			Assert.Equal(2, ikkuna.lauta_.hae(kone.x, kone.y));
			Assert.Equal(1, ikkuna.vuoro_);
		}

		[Fact]
		public void VoitettuEraTuloslistalleJaUusiPeli()
		{
			File.Delete(Paaikkuna.tiedostonNimi(0));
			Paaikkuna ikkuna = new Paaikkuna();
			ikkuna.pelaajat_[1] = new Pelaaja(Tyyppi.IHMINEN, "Pelaaja 2");
			// Pairs of x and y: player 1 takes (0,0), (1,0) and (2,0) while player 2 answers
			// below, so the fifth click completes the top row.
			int[] siirrot = { 0, 0, 0, 1, 1, 0, 1, 1, 2, 0 };
			for (int i = 0; i < siirrot.Length; i += 2)
				ikkuna.klikkaa(siirrot[i], siirrot[i + 1]);

			Assert.StartsWith("Pelaaja 1 voitti!", ikkuna.tilarivi_.Text);
			Assert.Equal(1, ((Pelaaja)ikkuna.pelaajat_[0]).annaEravoitot());
			// The listed score is the winner's mark count, 3 here.
			Assert.Equal(new[] { "Pelaaja 1", "3" }, File.ReadAllLines(Paaikkuna.tiedostonNimi(0)).Take(2));
			// Once the game has a result, clicks are ignored and the board stays unchanged.
			ikkuna.klikkaa(2, 2);
			Assert.Equal(0, ikkuna.lauta_.hae(2, 2));

			ikkuna.uusiPeli();
			Assert.Equal(0, ikkuna.lauta_.laskePelaajanRastit(1));
			// Round wins survive a new game; only the board, the moves and the turn are reset.
			Assert.Equal(1, ikkuna.vuoro_);
			Assert.Contains("Pelaaja 1 (X): 1", ikkuna.tilarivi_.Text);
		}

		[Fact]
		public void PeruSiirtoPoistaaIhmisenJaKoneenSiirrot()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			ikkuna.klikkaa(0, 0);
			// Undo walks back to the last human move at index 0 and also removes the computer
			// reply after it; the second call finds no human move and does nothing.
			ikkuna.peru_Click(null, null);
			Assert.Empty(ikkuna.siirrot_);
			Assert.Equal(0, ikkuna.lauta_.laskePelaajanRastit(1) + ikkuna.lauta_.laskePelaajanRastit(2));
			Assert.Equal(1, ikkuna.vuoro_);
			ikkuna.peru_Click(null, null);
			Assert.Empty(ikkuna.siirrot_);
		}

		[Fact]
		public void VihjeKorostaaRuudutSeuraavaanSiirtoon()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			ikkuna.vihje_Click(null, null);
			Assert.Equal(new object[] { new System.Drawing.Point(1, 1) }, ikkuna.vihjeet_.ToArray());
			ikkuna.klikkaa(0, 0);
			Assert.Empty(ikkuna.vihjeet_);
		}

		[Fact]
		public void AsetustenOkAloittaaMuokatunPelin()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			Asetukset asetukset = new Asetukset(ikkuna);
			asetukset.pelityyppi_.SelectedIndex = (int)Pelityyppi.MUOKATTU;
			asetukset.leveys_.Value = 7;
			asetukset.korkeus_.Value = 5;
			asetukset.rivi_.Value = 4;
			asetukset.tyypit_[0].SelectedIndex = (int)Tyyppi.TIETOKONE;
			asetukset.taidot_[0].Value = 3;
			asetukset.tyypit_[1].SelectedIndex = (int)Tyyppi.IHMINEN;
			asetukset.tyypit_[2].SelectedIndex = (int)Tyyppi.TIETOKONE;
			asetukset.ok_Click(null, null);
			Assert.Equal(System.Windows.Forms.DialogResult.OK, asetukset.DialogResult);

			ikkuna.kaytaAsetuksia(asetukset);
			Assert.Equal(7, ikkuna.lauta_.haeLeveys());
			Assert.Equal(5, ikkuna.lauta_.haeKorkeus());
			Assert.Equal(4, ikkuna.rivi_);
			Assert.Equal(3, ((Pelaaja)ikkuna.pelaajat_[0]).annaTaito());
			Assert.Equal(0, ((Pelaaja)ikkuna.pelaajat_[1]).annaTaito());
			Assert.Equal(1, ikkuna.lauta_.laskePelaajanRastit(1));
			// Player 1 is a computer, so uusiPeli lets it move at once and stops at human player
			// 2.
			Assert.Equal(2, ikkuna.vuoro_);
			// After the click, computer 3 moves, player 4 is skipped as out of the game and
			// computer 1 moves, so the turn is back at player 2.
			ikkuna.klikkaa(0, 0);
			Assert.Equal(1, ikkuna.lauta_.laskePelaajanRastit(3));
			Assert.Equal(2, ikkuna.vuoro_);
		}

		[Fact]
		public void AsetustenOkAlleKahdellaPelaajallaHylataan()
		{
			Paaikkuna ikkuna = new Paaikkuna();
			Asetukset asetukset = new Asetukset(ikkuna);
			// Only player 1 stays in the game, so OK keeps the dialog open and leaves pelaajat_
			// unset.
			asetukset.tyypit_[1].SelectedIndex = (int)Tyyppi.EI_MUKANA;
			asetukset.ok_Click(null, null);
			Assert.NotEqual(System.Windows.Forms.DialogResult.OK, asetukset.DialogResult);
			Assert.Null(asetukset.pelaajat_);
		}
	}
}
