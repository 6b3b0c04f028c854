/*
 * Checks the board's rules, the computer's choice of move and the top list's file format on small
 * hand-made positions. The helper lauta builds a board from text rows so each position can be read
 * at a glance, and the TopList tests write temporary files and read them back.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Rastinolla;
using Xunit;

namespace Rastinolla.Tests
{
	/// <summary>
	/// Pelilaudan säännöt, tietokoneen siirto ja tuloslista.
	/// </summary>
	public class PelilautaTests
	{
		/// <summary>
		/// Luo laudan riveistä: numero on pelaaja, piste tyhjä ruutu.
		/// </summary>
		static Pelilauta lauta(params string[] rivit)
		{
			// Width comes from the first row and height from the number of rows; a digit minus '0'
			// gives the player number, so "21." puts player 2 at x 0 and player 1 at x 1.
			Pelilauta l = new Pelilauta(rivit[0].Length, rivit.Length);
			for (int y = 0; y < rivit.Length; y++)
				for (int x = 0; x < rivit[y].Length; x++)
					if (rivit[y][x] != '.')
						l.aseta(x, y, rivit[y][x] - '0');
			return l;
		}

		[Fact]
		public void MerkittyynRuutuunEiVoiAsettaa()
		{
			Pelilauta l = lauta("...", "...", "...");
			Assert.True(l.aseta(new Rasti(1, 1, 1)));
			Assert.False(l.aseta(new Rasti(1, 1, 2)));
			Assert.Equal(1, l.hae(1, 1));
		}

		/// <summary>
		/// Each case places three marks of player 2 from (x, y) in steps of (dx, dy), and the
		/// reported start is that first square, so the left-down row from (3,0) covers (3,0), (2,1)
		/// and (1,2).
		/// </summary>
		[Theory]
		[InlineData(0, 1, 1, 0, Suunta.OIKEA)]
		[InlineData(1, 0, 0, 1, Suunta.ALAS)]
		[InlineData(0, 0, 1, 1, Suunta.OIKEA_ALAS)]
		[InlineData(3, 0, -1, 1, Suunta.VASEN_ALAS)]
		public void VoittoriviJokaSuuntaan(int x, int y, int dx, int dy, Suunta suunta)
		{
			Pelilauta l = lauta(".....", ".....", ".....", ".....", ".....");
			for (int i = 0; i < 3; i++)
				l.aseta(x + i * dx, y + i * dy, 2);
			Assert.Equal(2, l.tarkistaVoittaja(3));
			Assert.Equal(new Point(x, y), l.haeVoittorivinAlkuKohta());
			Assert.Equal(3, l.haeVoittorivinPituus());
			Assert.Equal(suunta, l.haeVoittorivinSuunta());
		}

		[Fact]
		public void VoittoViimeiseenRuutuunEiOleTasapeli()
		{
			// Only (2,2) is empty and the position is still undecided; filling it completes player
			// 1's diagonal from (0,0), which must count as a win, not a draw.
			Pelilauta l = lauta("121", "212", "21.");
			Assert.Equal(0, l.tarkistaVoittaja(3));
			l.aseta(new Rasti(2, 2, 1));
			Assert.Equal(1, l.tarkistaVoittaja(3));
			Assert.Equal(new Point(0, 0), l.haeVoittorivinAlkuKohta());
			Assert.Equal(Suunta.OIKEA_ALAS, l.haeVoittorivinSuunta());
		}

		[Fact]
		public void TaysiLautaJaUmpikujaOvatTasapeli()
		{
			Assert.Equal(9, lauta("121", "212", "212").tarkistaVoittaja(3));
			// The one empty square (1,2) lies only on the bottom row and the middle column, and
			// both already hold marks of both players, so no row of three can be made and the
			// result is a draw.
			Assert.Equal(9, lauta("122", "211", "1.2").tarkistaVoittaja(3));
		}

		[Fact]
		public void KoneOttaaVoittoruudunJaVihjeNayttaaSen()
		{
			// Player 2 can complete its top row at (2,0) or block player 1's second row at (2,1);
			// winning scores higher and is the only hint square.
			Pelilauta l = lauta("22..", "11..", "....", "....");
			Assert.Equal(new Point(2, 0), l.haeParhaatKoordinaatit(2, 3, 3));
			Assert.Equal(new object[] { new Point(2, 0) }, l.annaVihjeruudut().ToArray());
			Assert.True(l.laskePisteetKoordinaatille(2, 0, 2, 3) > l.laskePisteetKoordinaatille(2, 1, 2, 3));
		}

		[Fact]
		public void KoneTorjuuToisenRivin()
		{
			Pelilauta l = lauta("11..", ".2..", "....", "....");
			Assert.Equal(new Point(2, 0), l.haeParhaatKoordinaatit(2, 3, 3));
		}

		[Theory]
		[InlineData(0, 5, 1, 2, 7)]
		[InlineData(2, 5, -1, 0, 7)]
		public void KoneTorjuuVinonRivinKorkeallaLaudalla(int x, int y, int dx, int torjuntaX, int torjuntaY)
		{
			// The board is 3 wide and 8 high; the other end of each diagonal lies off the board,
			// so the bottom-row square is the only one that blocks.
			Pelilauta l = lauta("...", "...", "...", "...", "...", "...", "...", "...");
			l.aseta(x, y, 1);
			l.aseta(x + dx, y + 1, 1);
			Assert.Equal(new Point(torjuntaX, torjuntaY), l.haeParhaatKoordinaatit(2, 3, 3));
		}

		[Fact]
		public void KoneAloittaaTyhjanLaudanKeskelta()
		{
			Pelilauta l = lauta(".....", ".....", ".....", ".....", ".....");
			// On an empty 5 by 5 board even skill 1 picks the centre square.
			Assert.Equal(new Point(2, 2), l.haeParhaatKoordinaatit(1, 3, 1));
			Assert.Equal(new object[] { new Point(2, 2) }, l.annaVihjeruudut().ToArray());
		}

		[Fact]
		public void TuloslistaJarjestyksessaJaRajattuTiedostoon()
		{
			string tiedosto = Path.GetTempFileName();
			TopList lista = new TopList(2, 7, false);
			lista.lisaaTulos("a", 5);
			lista.lisaaTulos("b", 3);
			lista.lisaaTulos("c", 4);
			// The list holds two results and lower scores rank first, so adding c pushes out a,
			// and d with 9 is rejected.
			Assert.False(lista.lisaaTulos("d", 9));
			lista.kirjoitaTiedostoon(tiedosto);
			string[] rivit = File.ReadAllLines(tiedosto);
			// Each result takes three lines: name, score and a third line, whose value for the
			// first entry is asserted below.
			Assert.Equal(new[] { "b", "3", "c", "4" }, new[] { rivit[0], rivit[1], rivit[3], rivit[4] });
			Assert.Equal("2205", rivit[2]);
			Assert.Equal(6, rivit.Length);

			TopList luettu = new TopList(2, 7, false);
			luettu.lueTiedosto(tiedosto);
			luettu.kirjoitaTiedostoon(tiedosto + ".2");
			// Reading the file back and writing it again gives exactly the same lines.
			Assert.Equal(rivit, File.ReadAllLines(tiedosto + ".2"));
		}

		[Fact]
		public void MuokattuRiviJaPuuttuvaTiedostoJaavatPois()
		{
			string tiedosto = Path.GetTempFileName();
			TopList lista = new TopList(10, 7, false);
			lista.lisaaTulos("b", 3);
			lista.lisaaTulos("c", 4);
			lista.kirjoitaTiedostoon(tiedosto);
			string[] rivit = File.ReadAllLines(tiedosto);
			// After b's score line is changed, reading drops that entry and keeps c, and reading a
			// missing file leaves the list as it was.
			rivit[1] = "1";
			File.WriteAllLines(tiedosto, rivit);

			TopList luettu = new TopList(10, 7, false);
			luettu.lueTiedosto(tiedosto);
			luettu.lueTiedosto(tiedosto + ".puuttuu");
			luettu.kirjoitaTiedostoon(tiedosto);
			Assert.Equal(new[] { "c", "4" }, File.ReadAllLines(tiedosto).Take(2));
		}
	}
}
