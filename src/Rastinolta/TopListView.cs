using System.Drawing;
using System.Windows.Forms;

namespace Rastinolla
{
	/// <summary>
	/// Ikkuna, joka näyttää tuloslistan nimet ja pisteet kahtena sarakkeena.
	/// </summary>
	class TopListView : Form
	{
		/// <summary>
		/// Luo tuloslistan ikkunan.
		/// </summary>
		/// <param name="otsikko">Ikkunan otsikko.</param>
		/// <param name="nimet">Nimet, yksi tulos riviä kohden.</param>
		/// <param name="pisteet">Pisteet, yksi tulos riviä kohden.</param>
		public TopListView(string otsikko, string nimet, string pisteet)
		{
			Text = otsikko;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 240);

			Label nimiSarake = new Label();
			nimiSarake.Text = nimet;
			nimiSarake.Bounds = new Rectangle(10, 10, 200, 180);
			Controls.Add(nimiSarake);

			Label pisteSarake = new Label();
			pisteSarake.Text = pisteet;
			pisteSarake.Bounds = new Rectangle(220, 10, 70, 180);
			Controls.Add(pisteSarake);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Bounds = new Rectangle(110, 200, 80, 28);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
