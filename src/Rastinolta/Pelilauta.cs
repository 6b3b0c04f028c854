using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Rastinolla
{
	/// <summary>
	/// Pelilaudan luokka.
	/// </summary>
	public class Pelilauta
	{


		public Pelilauta(int leveys, int korkeus)
		{
			korkeus_ = korkeus;
			leveys_ = leveys;
			// Both arrays are indexed [x, y], with x running along leveys and y along korkeus, and
			// pisteet_ matches lauta_ cell for cell.
			lauta_ = new int[leveys,korkeus];
			pisteet_ = new Int64[leveys,korkeus];
			for (int x = 0; x < leveys; x++)
			{
				for (int y = 0; y < korkeus; y++)
				{
					lauta_[x,y] = 0;
					pisteet_[x,y] = 0;
				}
			}			
		}
		

		/// <summary>
		/// Palauttaa voittorivin alkukohdan.
		/// </summary>
		/// <returns>(-1, -1), jos voittoriviä ei ole, voittorivin alkukohta muuten.</returns>
		public Point haeVoittorivinAlkuKohta()
		{
			return voittorivi_mista;
		}

		public int haeVoittorivinPituus()
		{
			return voittorivi_pituus;
		}


		public Suunta haeVoittorivinSuunta()
		{
			return voittorivi_suunta;
		}


		/// <summary>
		/// Palauttaa ArrayList tyyppisen muuttujan, jonka Point objekteihin
		/// on laskettu parhaat mahdolliset ruudut.
		/// </summary>
		/// <returns>Parhaat mahdolliset ruudut.</returns>
		public ArrayList annaVihjeruudut()
		{
			//Kun enemmän kuin 10 ruutua on löytynyt,
			//ei niitä enää hyödynnetä.
			if (vihjeruudut.Count > 10)
				vihjeruudut.Clear();
			// This clears the stored list itself, so once a call has seen more than 10 hints they
			// stay gone until the next haeParhaatKoordinaatit.
			return vihjeruudut;
		}

		// ------------------------------------------------
		#region Laudalla liikkuminen
		// ------------------------------------------------


		/// <summary>
		/// Asettaa ruutuun numeron (viimeinen parametri).
		/// Metodi tarkistaa ettei paikalla ole jo jotain, toisin kuin asetaVakisin metodi, joka
		/// ei tarkista ja voi ylikirjoittaa ruudulla olevan merkinnän.
		/// </summary>
		/// <param name="x">X koordinaatti</param>
		/// <param name="y">Y koordinaatti</param>
		/// <param name="numero">Ruudun numero</param>
		/// <returns>False, jos jotain ruudulla on jo, True muuten.</returns>
		public bool aseta(int x, int y, int numero)
		{
			// Off-board coordinates read as 9 here, so they fail before asetaVakisin is reached.
			if (hae(x,y) != 0)
				return false;
			else
				return this.asetaVakisin(x,y,numero);
		}


		/// <summary>
		/// Asettaa rastin pelilaudalle.
		/// </summary>
		/// <param name="rasti">Pelilaudalle asetettava rasti.</param>
		/// <returns>false, jos paikalle ei voi asettaa rastia.</returns>
		public bool aseta(Rasti rasti)
		{
			return aseta(rasti.x, rasti.y, rasti.pelaaja);
		}


		/// <summary>
		/// Asettaa peliruudulle parametreina välitetyn rivin ja sarakkeen kohdalle numeron.
		/// Ulkomaailmalle näkyvä metodi.
		/// </summary>
		/// <param name="x">Rivi</param>
		/// <param name="y">Sarake</param>
		/// <param name="numero">Numero, joka arvolla merkitään</param>
		/// <returns>True, jos aseta onnistui, false muuten</returns>
		public bool asetaVakisin(int x, int y, int numero)
		{
			if(x<0 || y<0 || y >= korkeus_ || x >= leveys_)
				return false;
			lauta_[x,y] = numero;
			return true;
		}


		/// <summary>
		/// Palauttaa parametreina välitettävän (int)rivin ja (int)sarakkeen kohdan
		/// merkinnän.
		/// Ulkomaailmalle näkyvä metodi.
		/// </summary>
		/// <param name="x">Rivi</param>
		/// <param name="y">Sarake</param>
		/// <returns>
		/// 0 - ei mitään
		/// 9 - reuna
		/// </returns>
		public int hae(int x, int y)
		{
			// Reading 9 off the board lets the win and scoring scans run past the edge without
			// bounds checks. No player number is 9, so every run stops there.
			if (x<0 || y<0 || y >= korkeus_ || x >= leveys_)
				return 9;
			else
				return lauta_[x,y];
		}


		public int haeKorkeus()
		{
			return korkeus_;
		}


		public int haeLeveys()
		{
			return leveys_;
		}


		#endregion  Laudalla liikkuminen

		/// <summary>
		/// Poistaa merkinnän ruudun koordinaateissa x, y.
		/// </summary>
		/// <param name="x">Ruudun koordinaatti.</param>
		/// <param name="y">Ruudun koordinaatti.</param>
		/// <returns>False mikäli koordinaateissa ei ole ruutua.</returns>
		public bool poista(int x, int y)
		{
			if (x<0 || y<0 || y >= korkeus_ || x >= leveys_)
				return false;
			else
			{
				lauta_[x,y] = 0;
				return true;
			}
		}

		// ------------------------------------------------
		#region Määrittelymetodit
		// ------------------------------------------------

		public int tarkistaVoittaja(int luku)
		{
			// First find out whether the board is full; the outer break leaves as soon as a column
			// holds an empty cell.
			bool umpeen = true;
			int x, y;
			for (x=0; x < leveys_; x++)
			{
				for (y=0; y < korkeus_; y++)
				{
					if (hae(x,y) == 0)
						umpeen = false;
				}
				if (umpeen == false)
					break;
			}

            
			//Tarkistetaan onko voittorivi syntynyt.
			int lkm = 1;
			int x1, y1, numero;
			for (x1=0; x1 < leveys_; x1++)
			{
				for (y1=0; y1 < korkeus_; y1++)
				{
					numero = hae(x1,y1);
					// Each marked cell is tested as the start of a run going right, down,
					// down-right and down-left. The first hit ends the scan, so the loop order and
					// this direction order decide which line is reported.
					if (numero == 0 || numero == 9) 
						continue;

					lkm = 1;
					while (hae(x1 + lkm, y1) == numero)
						lkm++;
					// At least luku counts, so an overlong line also wins and its full length is
					// stored. The result is the winner's number, 9 for a draw and 0 while play
					// goes on.
					if (lkm >= luku)
					{
						voittorivi_mista = new Point(x1, y1);
						voittorivi_pituus = lkm;
						voittorivi_suunta = Suunta.OIKEA;
						return numero;
					}

					lkm = 1;
					while (hae(x1, y1 + lkm) == numero)
						lkm++;
					if (lkm >= luku)
					{
						voittorivi_mista = new Point(x1, y1);
						voittorivi_pituus = lkm;
						voittorivi_suunta = Suunta.ALAS;
						return numero;
					}

					lkm = 1;
					while ( hae(x1 + lkm, y1 + lkm) == numero)
						lkm++;
					if (lkm >= luku)
					{
						voittorivi_mista = new Point(x1, y1);
						voittorivi_pituus = lkm;
						voittorivi_suunta = Suunta.OIKEA_ALAS;
						return numero;
					}
							
					lkm = 1;
					while ( hae(x1 - lkm, y1 + lkm) == numero)
						lkm++;
					if (lkm >= luku)
					{
						voittorivi_mista = new Point(x1, y1);
						voittorivi_pituus = lkm;
						voittorivi_suunta = Suunta.VASEN_ALAS;
						return numero;
					}
				}
			}

			// The full-board check comes after the win scan, so a move that fills the last cell
			// and completes a line still counts as a win.
			if (umpeen)
				return 9;
			
			// For each player number 1 to 4, look for luku cells in a row holding only empties and
			// that number. If no such window exists anywhere, nobody can still win and 9 is
			// returned.
			bool seisahdus = true;
			for (int x2 = 0; x2 < leveys_; x2++)
			{
				for (int y2 = 0; y2 < korkeus_; y2++)
				{
					for (int t = 1; t <= 4; t++)
					{
						numero = hae(x2, y2);
						// Counting starts at 0 because the start cell is tested too. A run ends at
						// the edge or at another player's mark.
						lkm = 0;
						while ( hae(x2 + lkm, y2) == t ||
								hae(x2 + lkm, y2) == 0)
							lkm++;
						if (lkm >= luku)
						{
							seisahdus = false;
							break;
						}

						lkm = 0;
						while ( hae(x2, y2 + lkm) == t ||
								hae(x2, y2 + lkm) == 0)
							lkm++;
						if (lkm >= luku)
						{
							seisahdus = false;
							break;
						}


						lkm = 0;
						while ( hae(x2 + lkm, y2 + lkm) == t ||
								hae(x2 + lkm, y2 + lkm) == 0)
							lkm++;
						if (lkm >= luku)
						{
							seisahdus = false;
							break;
						}


						lkm = 0;
						while ( hae(x2 - lkm, y2 + lkm) == t ||
								hae(x2 - lkm, y2 + lkm) == 0)
							lkm++;
						if (lkm >= luku)
						{
							seisahdus = false;
							break;
						}
					}
					if (seisahdus == false)
						break;
				}
				if (seisahdus == false)
					break;
			}

			if (seisahdus)
				return 9;

			
			// Nobody has won, and some player can still finish a line.
			return 0;
		}


		#endregion Määrittelymetodit


		#region Tietokone

		/// <summary>
		/// Scores one line of cells given in order. Lines shorter than luku, or with no marks at
		/// all, add nothing.
		/// </summary>
		private void laskePisteetSuoralle(ArrayList ruudut, int luku, int pelaajanNumero)
		{
			//Jos ruutujen määrä on pienempi kuin
			//voittosuora, palataan.
			if (ruudut.Count < luku)
				return;


			bool onkoRuutujaMerkitty = false;
			for (int i = 0; i < ruudut.Count; i++)
			{
				if (((Rasti)(ruudut[i])).pelaaja != 0)
				{
					onkoRuutujaMerkitty = true;
					break;
				}
			}

			if (onkoRuutujaMerkitty == false)
				return;
			
			int koneenEduksi = 7;
			int omaAika = 2;

			for (int numero = 1; numero <= 4; numero++)
			{
				// Every window of luku consecutive cells is scored for each player number; a line
				// of 7 cells with luku 5 has 3 windows.
				for (int a = 0; a < ruudut.Count - luku + 1; a++)
				{

					int pisteet = 1;
					int rastejaIlmanVastustajaa = 0;
					int n, t;

					for (n = 0; n < luku; n++)
					{
						t = ((Rasti)(ruudut[a+n])).pelaaja;
						// A window holding another player's mark scores 0. Each mark of this
						// number multiplies by 7, so three marks give 7^3 = 343.
						if (t != 0 && t != numero)
						{
							pisteet = 0;
							break;
						}
						else if (t == numero)
						{
							pisteet *= koneenEduksi;
							rastejaIlmanVastustajaa++;
						}
					}

					// Line ends count as 9, that is blocked. A window with exactly one open
					// neighbour is halved unless it already holds luku-1 marks, so 343 becomes 171
					// by integer division.
					int edellinen = 9;
					int seuraava  = 9;
					if (a > 0)
						edellinen = ((Rasti)(ruudut[a-1])).pelaaja;
					if (a < ruudut.Count - luku)
						seuraava = ((Rasti)(ruudut[a+luku])).pelaaja;
					if (edellinen == 0 && seuraava != 0 && rastejaIlmanVastustajaa < luku-1)
						pisteet = pisteet / 2;
					if (seuraava == 0 && edellinen != 0 && rastejaIlmanVastustajaa < luku-1)
						pisteet = pisteet / 2;
					// Windows of the player being moved for count double compared with the same
					// window of another player.
					if (numero == pelaajanNumero)
						pisteet *= omaAika;

					// The score goes to every empty cell of the window, so a cell shared by many
					// live windows gathers the most.
					for (int nn = 0; nn < luku; nn++)
					{
						if (((Rasti)(ruudut[a + nn])).pelaaja == 0)
						{
							int x = ((Rasti)(ruudut[a + nn])).x;
							int y = ((Rasti)(ruudut[a + nn])).y;
							pisteet_[x, y] += pisteet;
						}
					}
				}
			}
			
		}



		/// <summary>
		/// Palauttaa koordinaatille x,y
		/// viimeksi lasketut pisteet.
		/// </summary>
		/// <param name="x">X koordinaatti</param>
		/// <param name="y">Y koordinaatti</param>
		/// <param name="pelaajanNumero">minkä pelaajan pisteet palautetaan</param>
		/// <param name="luku">Kuinka monta rastia peräkkäin tarvitaan</param>
		/// <returns>Ruudun kertyneet pisteet</returns>
		public Int64 laskePisteetKoordinaatille(int x, int y, int pelaajanNumero, int luku)
		{
			// Returns what the latest haeParhaatKoordinaatit stored; nothing is computed here.
			return pisteet_[x, y];
		}




		/// <summary>
		/// Palauttaa halutujen rastien määrän ja pelaajan numeron mukaan.
		/// </summary>
		/// <returns>Paras arvioitu ruutu</returns>
		public Point haeParhaatKoordinaatit(int pelaajanNumero, int luku, int taito)
		{
			vihjeruudut.Clear();

			
			bool tyhja = true;
			for (int x = 0; x < leveys_; x++)
			{
				for (int y = 0; y < korkeus_; y++)
				{
					//Tarkistetaan onko ruutu tyhjä
					if (hae(x,y) != 0)
					{
						tyhja = false;
						// Occupied cells start at 0 and empty ones at 10, so any empty cell
						// outscores every occupied one.
						pisteet_[x, y] = 0;
					}
					else
						pisteet_[x, y] = 10;
				}
			}
			if (tyhja)
			{
				// An empty board gets the centre, e.g. (7, 7) on 15 x 15. On even sizes integer
				// division picks the cell right of and below the middle.
				Point p = new Point(leveys_ / 2, korkeus_ / 2);
				vihjeruudut.Add(p);
				return p;
			}



			ArrayList suora_ruudut = new ArrayList();
			//Suoria vaakasuunnassa
			for (int j = 0; j < korkeus_; j++)
			{
				suora_ruudut.Clear();
				for (int i = 0; i < leveys_; i++)
				{
					
					int t = hae(i, j);
					suora_ruudut.Add(new Rasti(i, j, t));
				}

				laskePisteetSuoralle(suora_ruudut, luku, pelaajanNumero);
			}
			
			//Suoria pystysuunnassa
			for (int i = 0; i < leveys_; i++)
			{
				suora_ruudut.Clear();
				for (int j = 0; j < korkeus_; j++)
				{
					
					int t = hae(i, j);
					suora_ruudut.Add(new Rasti(i, j, t));

				}
				laskePisteetSuoralle(suora_ruudut, luku, pelaajanNumero);
			}

			//Suoria diagonaalisti oikealta vasemmalle
			for (int i = (luku - korkeus_ - 2); i < (leveys_ - luku + 2); i++)
			{
				suora_ruudut.Clear();
				for (int j = 0; j < korkeus_; j++)
				{

					int t = hae(i+j, j);
					//JOS rasti on lauta-alue sisällä, otetaan tallennetaan listalle
					if (t != 9) 
						suora_ruudut.Add(new Rasti(i+j, j, t));


				}
				laskePisteetSuoralle(suora_ruudut, luku, pelaajanNumero);
			}

			//Suoria diagonaalisti vasemmalta oikealle
			for (int i = (luku - 2); i < (leveys_ + korkeus_ - luku + 2); i++)
			{
				suora_ruudut.Clear();
				for (int j = 0; j < korkeus_; j++)
				{

					int t = hae(i - j, j);
					//JOS rasti on lauta-alue sisällä, otetaan tallennetaan listalle
					if (t != 9) 
						suora_ruudut.Add(new Rasti(i - j, j, t));
				}
				laskePisteetSuoralle(suora_ruudut, luku, pelaajanNumero);
			}



			/*********************************
			 * Pelihyöty
			 * 
			 *********************************/
			int pisteenMenettaminen = 4;
			int pisteidenLisaaminen = 2;

			for (int x = 0; x < leveys_; x++)
			{
				for (int y = 0; y < korkeus_; y++)
				{
					if (lauta_[x, y] != 0)
					{
						if (x - 1 >= 0 && y - 1 >=0)
							if (lauta_[x - 1, y - 1] == 0)
								pisteet_[x - 1, y - 1] += pisteenMenettaminen;
						if (x + 1 < leveys_ && y - 1 >=0 )
							if (lauta_[x + 1, y - 1] == 0)
								pisteet_[x + 1, y - 1] += pisteenMenettaminen;
						if (x + 1 < leveys_ && y + 1 < korkeus_)
							if (lauta_[x + 1, y + 1] == 0)
								pisteet_[x + 1, y + 1] += pisteenMenettaminen;
						if (x - 1 >= 0 && y + 1 < korkeus_)
							if (lauta_[x - 1, y + 1] == 0)
								pisteet_[x - 1, y + 1] += pisteenMenettaminen;
						if (x - 1 >= 0)
							if (lauta_[x - 1, y] == 0)
								pisteet_[x - 1, y] += pisteenMenettaminen;
						if (x + 1 < leveys_)
							if (lauta_[x + 1, y] == 0)
								pisteet_[x + 1, y] += pisteenMenettaminen;
						if (y - 1 >= 0)
							if (lauta_[x, y - 1] == 0)
								pisteet_[x, y - 1] += pisteenMenettaminen;
						if (y + 1 < korkeus_ )
							if (lauta_[x, y + 1] == 0)
								pisteet_[x, y + 1] += pisteenMenettaminen;
					}

					if (lauta_[x, y] != 0)
					{
						if (x - 1 >= 0 && y - 1 >=0)
							if (lauta_[x - 1, y - 1] == 0)
								pisteet_[x - 1, y - 1] += pisteidenLisaaminen;
						if (x + 1 < leveys_ && y - 1 >=0 )
							if (lauta_[x + 1, y - 1] == 0)
								pisteet_[x + 1, y - 1] += pisteidenLisaaminen;
						if (x + 1 < leveys_ && y + 1 < korkeus_)
							if (lauta_[x + 1, y + 1] == 0)
								pisteet_[x + 1, y + 1] += pisteidenLisaaminen;
						if (x - 1 >= 0 && y + 1 < korkeus_)
							if (lauta_[x - 1, y + 1] == 0)
								pisteet_[x - 1, y + 1] += pisteidenLisaaminen;
						if (x - 1 >= 0)
							if (lauta_[x - 1, y] == 0)
								pisteet_[x - 1, y] += pisteidenLisaaminen;
						if (x + 1 < leveys_)
							if (lauta_[x + 1, y] == 0)
								pisteet_[x + 1, y] += pisteidenLisaaminen;
						if (y - 1 >= 0)
							if (lauta_[x, y - 1] == 0)
								pisteet_[x, y - 1] += pisteidenLisaaminen;
						if (y + 1 < korkeus_ )
							if (lauta_[x, y + 1] == 0)
								pisteet_[x, y + 1] += pisteidenLisaaminen;
					}
				}
			}

			/************************************************
			 * Paras koordinaatti
			 ************************************************/



			Int64 paras = 0;

			for (int x = 0; x < leveys_; x++)
			{
				for (int y = 0; y < korkeus_; y++)
				{
					if (pisteet_[x, y] > paras)
						paras = pisteet_[x, y];
				}
			}

			// Lower skill lowers the bar. Skill 1 accepts 55 % of the best and 2 accepts 80 %,
			// while any other value accepts only the best; with a best of 1000, skill 1 takes any
			// cell scoring 550 or more.
			if (taito == 1)
				paras = paras * 55/100;
			if (taito == 2)
				paras = paras * 80/100;
			if (taito == 3)
				paras = paras;

			int ruutujaListalla = 0;
			ArrayList parhaat_ruudut = new ArrayList();
			for (int x = 0; x < leveys_; x++)
			{
				for (int y = 0; y < korkeus_; y++)
				{
					// The best cell always passes, so parhaat_ruudut is never empty. On a full
					// board every cell scores 0 and all of them, occupied ones too, pass.
					if (pisteet_[x,y] >= paras)
					{

						Point p = new Point(x , y);
						parhaat_ruudut.Add(p);

						vihjeruudut.Add(p);

					}
					// Every empty cell scores at least 10, so this counts the empty cells; hints
					// that cover all of them tell nothing.
					if (pisteet_[x,y] > 0)
						ruutujaListalla++;
					
				}
			}
			//Jos ruutuja on lähes yhtä paljon kuin löytyi parhaita
			//vihjeruutuja, nullataan lista.
			if (vihjeruudut.Count >= ruutujaListalla)
				vihjeruudut.Clear();

			//Generoidaan satunnainen numero.
			Random satunnainen = new Random();
			//Arvotaan satunnainen ruutu parhaat_ruudut
			//listasta.
			int arvottu = satunnainen.Next(parhaat_ruudut.Count);
			return (Point)(parhaat_ruudut[arvottu]);

		}


		#endregion


		/// <summary>
		/// Passing 0 counts the empty cells.
		/// </summary>
		public int laskePelaajanRastit(int pelaaja)
		{
			int rastit = 0;
			for (int i = 0; i < leveys_; i++)
			{
				for (int j = 0; j < korkeus_; j++)
				{
					if (lauta_[i,j] == pelaaja)
						rastit++;
				}
			}
			return rastit;
		}



		

		private int korkeus_;
		private int leveys_;


		private int[,] lauta_;
		private Int64[,] pisteet_;



		//Rasteilla olevat numerot ovat 0 - 4.
		//0 on tyhjä ruutu

		

		//Voittorivin tiedot.
		private int voittorivi_pituus;
		/// <summary>
		/// Only a win in tarkistaVoittaja writes these three, and nothing resets them, so (-1, -1)
		/// means no win has been found on this board yet.
		/// </summary>
		private Point voittorivi_mista = new Point(-1, -1);
		private Suunta voittorivi_suunta = Suunta.VASEN_ALAS;

		
		//Paikat, minne kannattaa edullisimmin laittaa rasti.
		private ArrayList vihjeruudut = new ArrayList();
	}
}
