namespace Rastinolla
{
	/// <summary>
	/// Vaihtoehdot Pelaaja-luokan pelaajanTyyppi_ -muuttujaa varten.
	/// </summary>
	public enum Tyyppi
	{
		IHMINEN,
		TIETOKONE,
		EI_MUKANA
	}


	/// <summary>
	/// Vaihtoehdot Pelilauta-luokan voittorivi_suunta -muutujaa varten.
	/// </summary>
	public enum Suunta
	{
		OIKEA,
		OIKEA_ALAS,
		ALAS,
		VASEN_ALAS
	}


	/// <summary>
	/// Pelityypin vaihtoehdot.
	/// </summary>
	public enum Pelityyppi
	{
		HELPPO,
		KESKITASO,
		VAATIVA,
		MUOKATTU
	}


	/// <summary>
	/// Pelaaja-luokka, johon tallennetaan pelaajan tiedot.
	/// </summary>
	public class Pelaaja
	{
		private Tyyppi pelaajanTyyppi_;
		private int taito_;
		private string nimi_;
		private int eravoitot_;

		public Pelaaja(Tyyppi tyyppi, string nimi)
		{
			pelaajanTyyppi_ = tyyppi;
			// Skill starts at 0, which the setter's summary gives as a human; a computer player
			// needs asetaTaito with 1 to 3 afterwards.
			taito_ = 0;
			nimi_ = nimi;
			eravoitot_ = 0;
		}




		/// <summary>
		/// Asettaa pelaajan tyypin.
		/// </summary>
		/// <param name="tyyppi">Ihminen, tietokone tai ei liity peliin.</param>
		public void asetaTyyppi(Tyyppi tyyppi)
		{
			pelaajanTyyppi_ = tyyppi;
		}


		/// <summary>
		/// Asettaa pelaajan taidon. 0 on ihminen,
		/// 1 - 3 ovat tietokoneen taitotasoja.
		/// </summary>
		/// <param name="taito">Pelaajan taito kokonaislukuna.</param>
		public void asetaTaito(int taito)
		{
			taito_ = taito;
		}


		/// <summary>
		/// Palauttaa pelaajan tyypin.
		/// </summary>
		/// <returns>Pelaajan tyyppi.</returns>
		public Tyyppi annaTyyppi()
		{
			return pelaajanTyyppi_;
		}


		/// <summary>
		/// Palauttaa pelaajan taitotason.
		/// </summary>
		/// <returns>Pelaajan taitotaso.</returns>
		public int annaTaito()
		{
			return taito_;
		}


		/// <summary>
		/// Palauttaa pelaajan nimen.
		/// </summary>
		/// <returns>Pelaajan nimi.</returns>
		public string annaNimi()
		{
			return nimi_;
		}

		public int annaEravoitot()
		{
			return eravoitot_;
		}

		public void lisaaEraVoitto()
		{
			// Round wins only ever grow. This class has no way to reset them, so a fresh count
			// needs a new Pelaaja.
			eravoitot_++;
		}
	}
}
