using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using SMath.Controls;
using SMath.Manager;
using SMath.Math;
namespace SnapshotRegion
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("SnapshotRegion.Resources", typeof(Resources).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap camera
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("camera", resourceCulture);
			}
		}

		internal static Bitmap canvas_tile
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("canvas_tile", resourceCulture);
			}
		}

		internal static Bitmap frame_16x16
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("frame_16x16", resourceCulture);
			}
		}
	}
	public class SnapshotRegion : RegionHolder<SnapshotCanvas>, IRegionForViewer
	{
		public bool SaveCustomFilePath;

		public string FrameTag
		{
			get
			{
				return base.canv.FrameTag;
			}
			set
			{
				base.canv.FrameTag = value;
			}
		}

		public int FrameNumber
		{
			get
			{
				return base.canv.FrameNumber;
			}
			set
			{
				base.canv.FrameNumber = value;
			}
		}

		public Size FrameSize
		{
			get
			{
				return base.canv.FrameSize;
			}
		}

		public int RibbonHeight
		{
			get
			{
				return base.canv.RibbonsHeight;
			}
		}

		public bool ExportCanvasTile
		{
			get;
			set;
		}

		public string FilePath
		{
			get;
			set;
		}

		public bool ShowCompact
		{
			get
			{
				return base.canv.ShowCompact;
			}
			set
			{
				base.canv.ShowCompact = value;
			}
		}

		private bool ChangeView
		{
			get
			{
				return base.canv.ChangeView;
			}
			set
			{
				base.canv.ChangeView = value;
			}
		}

		public SnapshotRegion(SessionProfile sessionProfile) : base(sessionProfile)
		{
			this.ExportCanvasTile = false;
			this.FilePath = string.Empty;
			base.DescriptionLocation = ElementPosition.Top;
		}

		public SnapshotRegion(SnapshotRegion region) : base(region)
		{
			this.ExportCanvasTile = region.ExportCanvasTile;
			this.FilePath = region.FilePath;
			this.FrameNumber = region.FrameNumber;
		}

		public override RegionBase Clone()
		{
			return new SnapshotRegion(this);
		}

		public override void OnEvaluation(Store store)
		{
			for (int i = 0; i < base.Terms.Length; i++)
			{
				if (base.Terms[i].ArgsCount == 0 && base.Terms[i].Text == "#")
				{
					this.ShowError(new MathException(Errors.ExpectedArguments), base.Terms[i]);
					this.FrameTag = null;
					this.FrameNumber = 0;
					base.Invalidate();
					return;
				}
				if (!store.IsDefined(new IPrimitive[] { base.Terms[i] }))
				{
					this.ShowError(new MathException(Errors.ExpectedName), base.Terms[i]);
					this.FrameTag = null;
					this.FrameNumber = 0;
					base.Invalidate();
					return;
				}
			}
			try
			{
				Entry entry = Decision.Preprocessing(Entry.Create(base.Terms), store);
				if (entry.RecurseItemsCount == 1 && entry.Type == TermType.Description && entry.Text.StartsWith("\""))
				{
					this.FrameTag = entry.Text.Substring(1, entry.Text.Length - 2);
					RegionsEnumerator regionsEnumerator = base.Parent.GetRegionsEnumerator();
					int number = 1;
					while (regionsEnumerator.MoveNext())
					{
						if (regionsEnumerator.Current is SnapshotRegion)
						{
							if (object.ReferenceEquals(regionsEnumerator.Current, this))
							{
								break;
							}
							if (regionsEnumerator.Evaluable && ((SnapshotRegion)regionsEnumerator.Current).FrameTag == this.FrameTag)
							{
								number++;
							}
						}
					}
					this.FrameNumber = number;
					if (!string.IsNullOrEmpty(store.FileName))
					{
						this.FilePath = Path.GetDirectoryName(store.FileName);
					}
				}
				else
				{
					this.ShowError(new MathException(Errors.ExpectedText), Term.Empty);
					this.FrameTag = null;
				}
			}
			catch (Exception ex)
			{
				this.ShowError(ex, Term.Empty);
			}
			base.Invalidate();
		}

		public override void OnPaint(PaintEventArgs e)
		{
			base.canv.IsHolderFocused = this.Focused;
			base.canv.FrameBrush.Dispose();
			base.canv.FrameBrush = (this.Evaluable ? new SolidBrush(Color.FromArgb(10, 10, 10, 10)) : new SolidBrush(Color.FromArgb(100, 10, 10, 10)));
            base.BackColor = Color.Transparent;
			base.FixedLayout = base.canv.ShowCompact;
			base.OnPaint(e);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			base.canv.Resizing = false;
			base.OnMouseUp(e);
			this.SwitchView();
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			base.Parent.Invalidate();
			base.OnMouseMove(e);
		}

		public override bool Paste(IClipboardManager clipboard)
		{
			if (this.CurrentTermIndexes[0] < 0 || this.CurrentTermIndexes[0] > this.terms.Length)
			{
				return base.Paste(clipboard);
			}
			string text = (string)clipboard.GetData(DataFormats.UnicodeText);
			if (!string.IsNullOrEmpty(text) && text.IndexOfAny(new char[]
			{
				'\r',
				'\n'
			}) == -1)
			{
				try
				{
					if (!text.StartsWith("\""))
					{
						text = "\"" + text + "\"";
					}
					Term[] terms = TermsConverter.ToTerms(text);
					this.OnCommandSend(terms);
					return true;
				}
				catch
				{
				}
			}
			return base.Paste(clipboard);
		}

		public override void FromXml(XmlTextReader reader, FileParsingContext parsingContext)
		{
			this.FrameTag = reader.GetAttribute("tag");
			base.canv.FrameNumber = int.Parse(reader.GetAttribute("ID"));
			this.ExportCanvasTile = Convert.ToBoolean(reader.GetAttribute("tile"));
			this.ShowCompact = Convert.ToBoolean(reader.GetAttribute("compact"));
			base.FromXml(reader, parsingContext);
		}

		public override void ToXml(XmlTextWriter writer, FileParsingContext parsingContext)
		{
			writer.WriteAttributeString("tag", this.FrameTag);
			writer.WriteAttributeString("ID", base.canv.FrameNumber.ToString());
			writer.WriteAttributeString("tile", this.ExportCanvasTile.ToString());
			writer.WriteAttributeString("compact", this.ShowCompact.ToString());
			base.ToXml(writer, parsingContext);
		}

		public bool CreateControlContent(Control control, ref bool showOrdinal)
		{
			control.Size = new Size(0, 0);
			control.Height = control.Height - 5;
			return true;
		}

		public void UpdateLayout()
		{
		}

		public void SwitchView()
		{
			if (this.ChangeView)
			{
				this.ShowCompact = !this.ShowCompact;
				if (this.ShowCompact)
				{
					base.canv.Size = Resources.camera.Size;
				}
				else
				{
					base.canv.Size = new Size(this.FrameSize.Width, this.FrameSize.Height + 2 * base.canv.RibbonsHeight);
				}
				this.PrePainter();
				base.Invalidate();
				this.ChangeView = false;
			}
		}
	}
	public class SnapshotCanvas : RegionEvaluable
	{
		internal StringFormat SF = new StringFormat();

		internal Font TextFont = new Font(FontFamily.GenericMonospace, 8f);

		internal Brush FrameBrush = new SolidBrush(Color.FromArgb(10, 10, 10, 10));

		internal Brush RibbonsBrush = new SolidBrush(Color.FromArgb(235, 0, 0, 0));

		internal int RibbonsHeight = 22;

		internal string FrameTag
		{
			get;
			set;
		}

		internal int FrameNumber
		{
			get;
			set;
		}

		internal Size FrameSize
		{
			get;
			set;
		}

		internal bool IsHolderFocused
		{
			get;
			set;
		}

		internal bool Resizing
		{
			get;
			set;
		}

		internal bool ShowCompact;

		internal bool ChangeView;

		private Timer dblclick = SnapshotCanvas.DoubleClickTimer();

		public SnapshotCanvas(SessionProfile sessionProfile) : base(sessionProfile)
		{
			this.SF.Alignment = StringAlignment.Center;
			this.SF.LineAlignment = StringAlignment.Center;
			this.SF.Trimming = StringTrimming.EllipsisCharacter;
			this.FrameTag = null;
			this.FrameSize = new Size(250, 100);
			base.Size = new Size(this.FrameSize.Width, this.FrameSize.Height + 2 * this.RibbonsHeight);
		}

		public SnapshotCanvas(SnapshotCanvas region) : base(region)
		{
			this.SF = region.SF;
			this.FrameTag = region.FrameTag;
			this.FrameSize = region.FrameSize;
			this.ShowCompact = region.ShowCompact;
		}

		public override void Dispose()
		{
			this.FrameBrush.Dispose();
			this.RibbonsBrush.Dispose();
			base.Dispose();
		}

		public override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!this.ShowCompact)
			{
				e.Graphics.FillRectangle(this.FrameBrush, e.ClipRectangle.X, e.ClipRectangle.Y + this.RibbonsHeight, this.InnerBounds.Width, this.InnerBounds.Height - 2 * this.RibbonsHeight);
				string text = (this.FrameTag != null && this.Evaluable) ? (this.FrameTag + string.Format(" #{0:000}", this.FrameNumber)).TrimStart(new char[]
				{
					' '
				}) : "-";
				RectangleF topRibbon = new RectangleF(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, this.RibbonsHeight);
				e.Graphics.FillRectangle(this.RibbonsBrush, topRibbon);
				e.Graphics.DrawString(text, this.TextFont, Brushes.White, topRibbon, this.SF);
				string sizeText = this.Size.Width + " x " + (this.Size.Height - 2 * this.RibbonsHeight).ToString();
				RectangleF bottomRibbon = new RectangleF(e.ClipRectangle.X, e.ClipRectangle.Bottom - this.RibbonsHeight, e.ClipRectangle.Width, this.RibbonsHeight);
				e.Graphics.FillRectangle(this.RibbonsBrush, bottomRibbon);
				e.Graphics.DrawString(sizeText, this.TextFont, Brushes.White, bottomRibbon, this.SF);
			}
			else
			{
				e.Graphics.FillRectangle(this.FrameBrush, e.ClipRectangle.X, e.ClipRectangle.Y, this.InnerBounds.Width, this.InnerBounds.Height);
				using (Bitmap camera = Resources.camera)
				{
					e.Graphics.DrawImage(camera, e.ClipRectangle.Location);
				}
			}
			if (this.IsHolderFocused && !this.ShowCompact)
			{
				RectangleF cornerGrip = new Rectangle(e.ClipRectangle.Right - 6, e.ClipRectangle.Bottom - 6, 6, 6);
				RectangleF bottomGrip = new Rectangle(e.ClipRectangle.X + this.Size.Width / 2 - 4, e.ClipRectangle.Bottom - 6, 8, 6);
				RectangleF rightGrip = new Rectangle(e.ClipRectangle.Right - 6, e.ClipRectangle.Y + this.Size.Height / 2 - 4, 6, 8);
				e.Graphics.FillRectangle(Brushes.Silver, cornerGrip);
				e.Graphics.FillRectangle(Brushes.Silver, bottomGrip);
				e.Graphics.FillRectangle(Brushes.Silver, rightGrip);
			}
		}

		protected override void Resize()
		{
			if (!this.ShowCompact)
			{
				base.Size = new Size(Math.Max(this.Size.Width, 100), Math.Max(this.Size.Height, 2 * this.RibbonsHeight + 1));
				this.FrameSize = new Size(this.Size.Width, this.Size.Height - 2 * this.RibbonsHeight);
			}
			else
			{
				base.Size = Resources.camera.Size;
			}
			base.Resize();
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			this.Resizing = (this.GetCursorType(e) != CursorType.Arrow);
			base.OnMouseDown(e);
			this.BackColor = Color.Transparent;
			if (!this.dblclick.Enabled)
			{
				this.dblclick.Enabled = true;
				return;
			}
			this.ChangeView = true;
			this.dblclick.Enabled = false;
		}

		private static Timer DoubleClickTimer()
		{
			Timer timer = new Timer();
			timer.Interval = SystemInformation.DoubleClickTime;
			timer.Tick += delegate(object sender, EventArgs e)
			{
				((Timer)sender).Enabled = false;
			};
			return timer;
		}

		public override RegionBase Clone()
		{
			return new SnapshotCanvas(this);
		}

		public override void OnEvaluation(Store store)
		{
		}
	}
	public class Implementer : IPluginCustomRegion, IPlugin, IDisposable
	{
		[Flags]
		public enum ExportSet
		{
			None = 0,
			Set = 1,
			Any = 2,
			Clipboard = 3
		}

		private AssemblyInfo[] dependences;

		private DragAndDropFileType[] dragAndDropFileTypes;

		public MenuButton[] GetMenuItems(SessionProfile sessionProfile)
		{
			MenuButton result = new MenuButton(Translator.GetString("MenuButton", sessionProfile), new ButtonAction(this.AddRegion))
			{
				Behavior = MenuButtonBehavior.SessionEvolutionFirst,
				Icon = Resources.frame_16x16
			};
			return new MenuButton[]
			{
				result
			};
		}

		public RegionBase CreateNew(SessionProfile sessionProfile)
		{
			return new SnapshotRegion(sessionProfile);
		}

		public string[] SupportedClipboardFormats
		{
			get
			{
				return new string[0];
			}
		}

		DragAndDropFileType[] IPluginCustomRegion.DragAndDropFileTypes
		{
			get
			{
				return this.dragAndDropFileTypes;
			}
		}

		MenuButton[] IPluginCustomRegion.GetContextMenuItems(MenuContext context)
		{
			MenuButton tileButton = new MenuButton(Translator.GetString("ContextMenu_Tile", context.SessionProfile), delegate(MenuButtonArgs args)
			{
				((SnapshotRegion)context.CurrentRegions[0]).ExportCanvasTile = !args.MenuButton.Checked;
				args.MenuButton.Checked = !args.MenuButton.Checked;
				context.CurrentRegions[0].Invalidate();
			});
			tileButton.Checked = ((SnapshotRegion)context.CurrentRegions[0]).ExportCanvasTile;
			MenuButton exportButton = new MenuButton(context.SessionProfile.CurrentLanguage.StringsGUI[76]);
			exportButton.AppendChild(Translator.GetString("ContextMenu_Set_1", context.SessionProfile), delegate(MenuButtonArgs args)
			{
				SnapshotEngine.ExportSnapshots((SnapshotRegion)args.CurrentRegion, SnapshotEngine.ExportType.Single, args.SessionProfile);
			});
			exportButton.AppendChild(Translator.GetString("ContextMenu_Set_2", context.SessionProfile), delegate(MenuButtonArgs args)
			{
				SnapshotEngine.ExportSnapshots((SnapshotRegion)args.CurrentRegion, SnapshotEngine.ExportType.Set, args.SessionProfile);
			});
			exportButton.AppendChild(Translator.GetString("ContextMenu_Set_3", context.SessionProfile), delegate(MenuButtonArgs args)
			{
				SnapshotEngine.ExportSnapshots((SnapshotRegion)args.CurrentRegion, SnapshotEngine.ExportType.Any, args.SessionProfile);
			});
			exportButton.AppendChild(new MenuButton("-"));
			exportButton.AppendChild(Translator.GetString("ContextMenu_Set_4", context.SessionProfile), delegate(MenuButtonArgs args)
			{
				SnapshotEngine.ExportSnapshots((SnapshotRegion)args.CurrentRegion, SnapshotEngine.ExportType.Clipboard, args.SessionProfile);
			});
			exportButton.Enabled = (((SnapshotRegion)context.CurrentRegions[0]).FrameTag != null && ((SnapshotRegion)context.CurrentRegions[0]).Evaluable);
			return new MenuButton[]
			{
				tileButton,
				exportButton
			};
		}

		public string TagName
		{
			get
			{
				return "snapshot";
			}
		}

		AssemblyInfo[] IPlugin.Dependences
		{
			get
			{
				return this.dependences;
			}
		}

		private void AddRegion(MenuButtonArgs args)
		{
			args.CurrentRegion = new SnapshotRegion(args.SessionProfile);
		}

		void IPlugin.Initialize()
		{
			this.dependences = new AssemblyInfo[]
			{
				new AssemblyInfo("SMath Studio", new Version(0, 98), new Guid("a37cba83-b69c-4c71-9992-55ff666763bd"))
			};
			this.dragAndDropFileTypes = new DragAndDropFileType[0];
		}

		void IDisposable.Dispose()
		{
		}

		private void ExportSnapshots(MenuButtonArgs args, ExportSet flag, SessionProfile sessionProfile)
		{
			SnapshotRegion frame = (SnapshotRegion)args.CurrentRegion;
			if (flag != ExportSet.Clipboard)
			{
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				folderBrowserDialog.Description = Translator.GetString("FolderDialog", sessionProfile);
				folderBrowserDialog.SelectedPath = frame.FilePath;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					if (folderBrowserDialog.SelectedPath != frame.FilePath)
					{
						frame.SaveCustomFilePath = true;
					}
					frame.FilePath = folderBrowserDialog.SelectedPath;
				}
				else
				{
					frame.ChangeStatus(Translator.GetString("ExportAborted", sessionProfile));
					return;
				}
			}
			RegionsEnumerator regionsEnumerator = frame.Parent.GetRegionsEnumerator();
			List<Point> locations = new List<Point>();
			List<Size> sizes = new List<Size>();
			List<string> tags = new List<string>();
			List<int> numbers = new List<int>();
			List<bool> tiles = new List<bool>();
			while (regionsEnumerator.MoveNext())
			{
				if (!regionsEnumerator.Evaluable || !(regionsEnumerator.Current is SnapshotRegion))
				{
					continue;
				}
				SnapshotRegion snapshotRegion = (SnapshotRegion)regionsEnumerator.Current;
				if (snapshotRegion.Evaluable && (flag == ExportSet.Any || (flag == ExportSet.Set && snapshotRegion.FrameTag == frame.FrameTag) || object.ReferenceEquals(snapshotRegion, frame)))
				{
					int top = 3 + frame.RibbonHeight + ((snapshotRegion.ShowDescription && snapshotRegion.DescriptionLocation == ElementPosition.Top) ? snapshotRegion.Description.Size.Height : 0);
					int left = 3 + ((snapshotRegion.ShowDescription && snapshotRegion.DescriptionLocation == ElementPosition.Left) ? (snapshotRegion.Description.Size.Width + 6) : 0);
					locations.Add(new Point(snapshotRegion.Location.X + left, snapshotRegion.Location.Y + top - regionsEnumerator.TopCorrection));
					sizes.Add(snapshotRegion.FrameSize);
					tags.Add(snapshotRegion.FrameTag);
					numbers.Add(snapshotRegion.FrameNumber);
					tiles.Add(snapshotRegion.ExportCanvasTile);
				}
				if (object.ReferenceEquals(regionsEnumerator.Current, frame) && (flag == ExportSet.None || flag == ExportSet.Clipboard))
				{
					break;
				}
			}
			if (locations.Count > 0)
			{
				int maxX = 0;
				int maxY = 0;
				for (int i = 0; i < locations.Count; i++)
				{
					int right = locations[i].X + sizes[i].Width;
					if (right > maxX)
					{
						maxX = right;
					}
					int bottom = locations[i].Y + sizes[i].Height;
					if (bottom > maxY)
					{
						maxY = bottom;
					}
				}
				Bitmap canvas = new Bitmap(maxX, maxY);
				regionsEnumerator = frame.Parent.GetRegionsEnumerator();
				Graphics graphics = Graphics.FromImage(canvas);
				try
				{
					graphics.Clear(Color.White);
					for (int j = 0; j < locations.Count; j++)
					{
						if (tiles[j])
						{
							using (Bitmap tile = Resources.canvas_tile)
							using (TextureBrush tileBrush = new TextureBrush(tile))
							{
								graphics.FillRectangle(tileBrush, new Rectangle(locations[j], sizes[j]));
							}
						}
					}
					regionsEnumerator.FilterInvisible = true;
					while (regionsEnumerator.MoveNext())
					{
						if (!(regionsEnumerator.Current is SnapshotRegion) && regionsEnumerator.Current.Location.X < maxX && regionsEnumerator.Current.Location.Y - regionsEnumerator.TopCorrection < maxY)
						{
							regionsEnumerator.Current.DrawToBitmap(graphics, new Point(regionsEnumerator.Current.Location.X, regionsEnumerator.Current.Location.Y - regionsEnumerator.TopCorrection));
						}
					}
					for (int k = 0; k < locations.Count; k++)
					{
						RectangleF section = new RectangleF(locations[k].X, locations[k].Y, sizes[k].Width, sizes[k].Height);
						Bitmap snapshot = canvas.Clone(section, canvas.PixelFormat);
						try
						{
							if (flag == ExportSet.Clipboard)
							{
								Clipboard.SetImage(snapshot);
								frame.ChangeStatus(Translator.GetString("ClipboardExportSuccessful", sessionProfile));
							}
							else
							{
								string fileName = (((!string.IsNullOrEmpty(tags[k])) ? (tags[k] + "_") : "") + string.Format("{0:000}.png", numbers[k])).TrimStart(new char[]
								{
									' '
								});
								snapshot.Save(Path.Combine(frame.FilePath, fileName), ImageFormat.Png);
								frame.ChangeStatus(Translator.GetString("ExportSuccessful", sessionProfile));
								snapshot.Dispose();
							}
						}
						catch (Exception ex)
						{
							if (flag != ExportSet.Clipboard)
							{
								snapshot.Dispose();
							}
							frame.ChangeStatus(string.Format(Translator.GetString("ExportFailed", sessionProfile), ex.Message));
						}
					}
				}
				finally
				{
					if (graphics != null)
					{
						graphics.Dispose();
					}
				}
				canvas.Dispose();
			}
		}
	}
	public static class Translator
	{
		public static string GetString(string Tag, SessionProfile sessionProfile)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary["ContextMenu_Set_4"] = "Copy to clipboard";
			dictionary["ClipboardExportSuccessful"] = "Snapshot sent to clipboard.";
			string abbr = sessionProfile.CurrentLanguage.Abbr;
			if (abbr == "GER")
			{
				dictionary["MenuButton"] = "Snapshot";
				dictionary["ContextMenu_Tile"] = "Mit Linienraster";
				dictionary["ContextMenu_Set_1"] = "Nur dieses";
				dictionary["ContextMenu_Set_2"] = "Diesen Satz";
				dictionary["ContextMenu_Set_3"] = "Alle";
				dictionary["ContextMenu_Set_4"] = "Zwischenablage";
				dictionary["FolderDialog"] = "Wählen Sie den Speicherort für die Bilder aus.";
				dictionary["ExportSuccessful"] = "Export erfolgreich.";
				dictionary["ClipboardExportSuccessful"] = "Bild in Zwischenablage übernommen.";
				dictionary["ExportFailed"] = "Export gescheitert {0}";
				dictionary["ExportAborted"] = "Export abgebrochen.";
			}
			else if (abbr == "ITA")
			{
				dictionary["MenuButton"] = "Snapshot";
				dictionary["ContextMenu_Tile"] = "Mantieni i quadretti";
				dictionary["ContextMenu_Set_1"] = "Questo riquadro";
				dictionary["ContextMenu_Set_2"] = "Questo gruppo di riquadri";
				dictionary["ContextMenu_Set_3"] = "Tutti i riquadri";
				dictionary["ContextMenu_Set_4"] = "Copia negli appunti";
				dictionary["FolderDialog"] = "Seleziona dove vuoi salvare le immagini.";
				dictionary["ExportSuccessful"] = "Istantanea creata.";
				dictionary["ClipboardExportSuccessful"] = "Istantanea copiata negli appunti.";
				dictionary["ExportFailed"] = "Errore inaspettato: {0}.";
				dictionary["ExportAborted"] = "Esportazione annullata.";
			}
			else if (abbr == "SPA")
			{
				dictionary["MenuButton"] = "Recuadro de captura";
				dictionary["ContextMenu_Tile"] = "Incluir la cuadrícula";
				dictionary["ContextMenu_Set_1"] = "Recuadro";
				dictionary["ContextMenu_Set_2"] = "Grupo de recuadros";
				dictionary["ContextMenu_Set_3"] = "Todos los recuadros";
				dictionary["FolderDialog"] = "Seleccionar la carpeta en la que se guardarán las imágenes.";
				dictionary["ExportSuccessful"] = "Captura creada.";
				dictionary["ExportFailed"] = "Error inesperado: {0}.";
				dictionary["ExportAborted"] = "Exportación cancelada.";
			}
			else
			{
				dictionary["MenuButton"] = "Snapshot frame";
				dictionary["ContextMenu_Tile"] = "Keep the tile";
				dictionary["ContextMenu_Set_1"] = "This frame";
				dictionary["ContextMenu_Set_2"] = "This set";
				dictionary["ContextMenu_Set_3"] = "Any frame";
				dictionary["ContextMenu_Set_4"] = "Copy to clipboard";
				dictionary["FolderDialog"] = "Select where do you want to save the image(s).";
				dictionary["ExportSuccessful"] = "Snapshot created.";
				dictionary["ClipboardExportSuccessful"] = "Snapshot sent to clipboard.";
				dictionary["ExportFailed"] = "Unexpected error: {0}.";
				dictionary["ExportAborted"] = "Export task aborted.";
			}
			return dictionary[Tag];
		}
	}
}
