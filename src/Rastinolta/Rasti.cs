namespace Rastinolla
{
	/// <summary>
	/// Pelilaudan ruutuun asetettava rasti: ruudun koordinaatit ja pelaajan numero.
	/// </summary>
	public struct Rasti
	{
		public int x;
		public int y;
		public int pelaaja;

		/// <summary>
		/// Luo rastin ruutuun x, y pelaajalle, jonka numero on pelaaja.
		/// </summary>
		/// <param name="x">X koordinaatti</param>
		/// <param name="y">Y koordinaatti</param>
		/// <param name="pelaaja">Pelaajan numero, 0 on tyhjä ruutu.</param>
		public Rasti(int x, int y, int pelaaja)
		{
			this.x = x;
			this.y = y;
			this.pelaaja = pelaaja;
		}
	}
}
