// Stand-in of the host program's plug-in API (namespace SMath.Controls), not the host itself:
// regions, a holder that draws a canvas region inside it, one plain text region, and a worksheet
// control that lays them out, paints them, hands them the mouse, evaluates and saves them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SMath.Drawing;
using SMath.Manager;
using SMath.Math;

namespace SMath.Controls
{
	public enum ElementPosition
	{
		Top,
		Left
	}

	public enum CursorType
	{
		Arrow,
		SizeWE,
		SizeNS,
		SizeNWSE
	}

	public interface IRegionForViewer
	{
		bool CreateControlContent(Control control, ref bool showOrdinal);

		void UpdateLayout();
	}

	public class RegionBase
	{
		public Point Location;

		public Size Size;

		public Worksheet Parent;

		public Color BackColor;

		public bool Focused;

		public Rectangle InnerBounds
		{
			get
			{
				return new Rectangle(Point.Empty, this.Size);
			}
		}

		public void Invalidate()
		{
			this.Parent.Invalidate();
		}

		public void ChangeStatus(string text)
		{
			this.Parent.Status = text;
		}

		public virtual void OnPaint(PaintEventArgs e)
		{
		}

		public virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		public virtual CursorType GetCursorType(MouseEventArgs e)
		{
			bool right = e.X >= this.Size.Width - 6;
			bool bottom = e.Y >= this.Size.Height - 6;
			return right ? (bottom ? CursorType.SizeNWSE : CursorType.SizeWE) : (bottom ? CursorType.SizeNS : CursorType.Arrow);
		}

		protected internal virtual void Resize()
		{
		}

		public virtual bool Paste(IClipboardManager clipboard)
		{
			return false;
		}

		public virtual void ToXml(XmlTextWriter writer, FileParsingContext parsingContext)
		{
			writer.WriteAttributeString("x", this.Location.X.ToString());
			writer.WriteAttributeString("y", this.Location.Y.ToString());
			writer.WriteAttributeString("width", this.Size.Width.ToString());
			writer.WriteAttributeString("height", this.Size.Height.ToString());
		}

		public virtual void FromXml(XmlTextReader reader, FileParsingContext parsingContext)
		{
			this.Location = new Point(int.Parse(reader.GetAttribute("x")), int.Parse(reader.GetAttribute("y")));
			this.Size = new Size(int.Parse(reader.GetAttribute("width")), int.Parse(reader.GetAttribute("height")));
			this.Resize();
		}

		public virtual RegionBase Clone()
		{
			return (RegionBase)this.MemberwiseClone();
		}

		public virtual void Dispose()
		{
		}

		public void DrawToBitmap(IGraphics graphics, Point location)
		{
			this.DrawToBitmap(graphics.Native, location);
		}

		public void DrawToBitmap(Graphics graphics, Point location)
		{
			this.OnPaint(new PaintEventArgs(graphics, new Rectangle(location, this.Size)));
		}

		// The mouse as seen from a point that lies at that offset.
		internal static MouseEventArgs Shifted(MouseEventArgs e, Size offset)
		{
			return new MouseEventArgs(e.Button, e.Clicks, e.X - offset.Width, e.Y - offset.Height, e.Delta);
		}
	}

	public class RegionEvaluable : RegionBase
	{
		protected Term[] terms;

		public bool Evaluable = true;

		public int[] CurrentTermIndexes = new int[] { 0 };

		public bool ShowDescription;

		public ElementPosition DescriptionLocation;

		public RegionBase Description = new RegionBase();

		public bool FixedLayout;

		public Exception Error;

		public RegionEvaluable(SessionProfile sessionProfile)
		{
			this.terms = TermsConverter.ToTerms("#");
		}

		public RegionEvaluable(RegionEvaluable region)
		{
			this.terms = region.terms;
			this.Location = region.Location;
			this.Size = region.Size;
			this.Evaluable = region.Evaluable;
			this.ShowDescription = region.ShowDescription;
			this.DescriptionLocation = region.DescriptionLocation;
		}

		public Term[] Terms
		{
			get
			{
				return this.terms;
			}
		}

		public virtual void OnEvaluation(Store store)
		{
		}

		public void ShowError(Exception exception, Term term)
		{
			this.Error = exception;
			this.ChangeStatus(exception.Message);
		}

		public void OnCommandSend(Term[] terms)
		{
			this.terms = terms;
			this.Parent.Evaluate();
		}

		public override void ToXml(XmlTextWriter writer, FileParsingContext parsingContext)
		{
			writer.WriteAttributeString("input", this.terms[0].Text);
			base.ToXml(writer, parsingContext);
		}

		public override void FromXml(XmlTextReader reader, FileParsingContext parsingContext)
		{
			this.terms = TermsConverter.ToTerms(reader.GetAttribute("input"));
			base.FromXml(reader, parsingContext);
		}
	}

	public class RegionHolder<T> : RegionEvaluable where T : RegionBase
	{
		protected T canv;

		public RegionHolder(SessionProfile sessionProfile) : base(sessionProfile)
		{
			this.canv = (T)Activator.CreateInstance(typeof(T), sessionProfile);
			this.PrePainter();
		}

		public RegionHolder(RegionHolder<T> region) : base(region)
		{
			this.canv = (T)region.canv.Clone();
		}

		// Where the canvas sits inside the holder: 3 px in, below a description on top of it,
		// right of one on its left.
		private Size Inset
		{
			get
			{
				int left = (this.ShowDescription && this.DescriptionLocation == ElementPosition.Left) ? this.Description.Size.Width + 6 : 0;
				int top = (this.ShowDescription && this.DescriptionLocation == ElementPosition.Top) ? this.Description.Size.Height : 0;
				return new Size(3 + left, 3 + top);
			}
		}

		public void PrePainter()
		{
			this.Size = this.canv.Size + this.Inset + new Size(3, 3);
		}

		protected internal override void Resize()
		{
			this.canv.Size = this.Size - this.Inset - new Size(3, 3);
			this.canv.Resize();
			this.PrePainter();
		}

		public override void OnPaint(PaintEventArgs e)
		{
			this.canv.DrawToBitmap(e.Graphics, e.ClipRectangle.Location + this.Inset);
		}

		public override CursorType GetCursorType(MouseEventArgs e)
		{
			return this.canv.GetCursorType(this.ToCanvas(e));
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			this.canv.OnMouseDown(this.ToCanvas(e));
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			this.canv.OnMouseMove(this.ToCanvas(e));
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			this.canv.OnMouseUp(this.ToCanvas(e));
		}

		private MouseEventArgs ToCanvas(MouseEventArgs e)
		{
			return RegionBase.Shifted(e, this.Inset);
		}

		public override void Dispose()
		{
			this.canv.Dispose();
			base.Dispose();
		}
	}

	// The host's ordinary content: a line of input text; "name:=value" defines name for the
	// regions after it.
	public class TextRegion : RegionEvaluable
	{
		private static readonly Font TextFont = new Font(FontFamily.GenericSansSerif, 10f);

		public TextRegion(SessionProfile sessionProfile, string text) : base(sessionProfile)
		{
			this.terms = TermsConverter.ToTerms(text);
			this.Size = TextRenderer.MeasureText(text, TextRegion.TextFont);
		}

		public override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawString(this.terms[0].Text, TextRegion.TextFont, Brushes.Black, e.ClipRectangle.Location);
		}

		public override void OnEvaluation(Store store)
		{
			string text = this.terms[0].Text;
			int index = text.IndexOf(":=");
			if (index > 0)
			{
				store.Define(text.Substring(0, index), new Term(text.Substring(index + 2)));
			}
		}
	}

	public class RegionsEnumerator
	{
		private readonly List<RegionBase> regions;

		private int index = -1;

		public readonly int TopCorrection;

		public bool FilterInvisible;

		public RegionsEnumerator(List<RegionBase> regions)
		{
			this.regions = regions;
		}

		public bool MoveNext()
		{
			this.index++;
			return this.index < this.regions.Count;
		}

		public RegionBase Current
		{
			get
			{
				return this.regions[this.index];
			}
		}

		public bool Evaluable
		{
			get
			{
				RegionEvaluable region = this.Current as RegionEvaluable;
				return region != null && region.Evaluable;
			}
		}
	}

	public class Worksheet : UserControl
	{
		private readonly List<RegionBase> regions = new List<RegionBase>();

		private readonly SessionProfile sessionProfile;

		private readonly IPluginCustomRegion plugin;

		private RegionBase pressed;

		private CursorType sizing;

		private Point pressedAt;

		private Size pressedSize;

		private string status;

		public string FileName = string.Empty;

		public event EventHandler StatusChanged;

		public Worksheet(SessionProfile sessionProfile, IPluginCustomRegion plugin)
		{
			this.sessionProfile = sessionProfile;
			this.plugin = plugin;
			this.DoubleBuffered = true;
			this.BackColor = Color.White;
		}

		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
				this.StatusChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Add(RegionBase region)
		{
			region.Parent = this;
			this.regions.Add(region);
		}

		public RegionsEnumerator GetRegionsEnumerator()
		{
			return new RegionsEnumerator(this.regions);
		}

		public RegionBase RegionAt(Point point)
		{
			return this.regions.FindLast(region => new Rectangle(region.Location, region.Size).Contains(point));
		}

		public void Evaluate()
		{
			Store store = new Store(this.FileName);
			foreach (RegionBase region in this.regions)
			{
				RegionEvaluable evaluable = region as RegionEvaluable;
				if (evaluable != null && evaluable.Evaluable)
				{
					evaluable.Error = null;
					evaluable.OnEvaluation(store);
				}
			}
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach (RegionBase region in this.regions)
			{
				region.DrawToBitmap(e.Graphics, region.Location);
			}
		}

		private static MouseEventArgs Within(RegionBase region, MouseEventArgs e)
		{
			return RegionBase.Shifted(e, (Size)region.Location);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			this.pressed = this.RegionAt(e.Location);
			foreach (RegionBase region in this.regions)
			{
				region.Focused = region == this.pressed;
			}
			if (this.pressed != null)
			{
				MouseEventArgs within = Worksheet.Within(this.pressed, e);
				this.sizing = this.pressed.GetCursorType(within);
				this.pressedAt = e.Location;
				this.pressedSize = this.pressed.Size;
				this.pressed.OnMouseDown(within);
			}
			this.Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			RegionBase region = this.pressed ?? this.RegionAt(e.Location);
			if (this.pressed != null && this.sizing != CursorType.Arrow)
			{
				int width = (this.sizing == CursorType.SizeNS) ? 0 : e.X - this.pressedAt.X;
				int height = (this.sizing == CursorType.SizeWE) ? 0 : e.Y - this.pressedAt.Y;
				this.pressed.Size = this.pressedSize + new Size(width, height);
				this.pressed.Resize();
			}
			if (region != null)
			{
				region.OnMouseMove(Worksheet.Within(region, e));
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.pressed != null)
			{
				this.pressed.OnMouseUp(Worksheet.Within(this.pressed, e));
				this.pressed = null;
			}
			this.Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			RegionBase focused = this.regions.Find(region => region.Focused);
			if (e.Control && e.KeyCode == Keys.V && focused != null)
			{
				focused.Paste(new ClipboardManager());
			}
			base.OnKeyDown(e);
		}

		public void Save(string fileName)
		{
			this.FileName = fileName;
			using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
			{
				writer.Formatting = Formatting.Indented;
				writer.WriteStartElement("worksheet");
				foreach (RegionBase region in this.regions)
				{
					writer.WriteStartElement((region is TextRegion) ? "text" : this.plugin.TagName);
					region.ToXml(writer, new FileParsingContext());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		public void Open(string fileName)
		{
			this.FileName = fileName;
			using (XmlTextReader reader = new XmlTextReader(fileName))
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element && reader.Depth == 1)
					{
						RegionBase region = (reader.Name == this.plugin.TagName) ? this.plugin.CreateNew(this.sessionProfile) : new TextRegion(this.sessionProfile, string.Empty);
						region.FromXml(reader, new FileParsingContext());
						this.Add(region);
					}
				}
			}
			this.Evaluate();
		}
	}
}
