/*
 * Draws and edits a structural model in one 2D view: a Curve of points and segments with supports
 * (vazby), forces and moments (sily) and dimensions (koty), projected onto the plane chosen by
 * rovina. Paint redraws everything onto the Graphics given at construction, mapping world
 * coordinates to pixels through winSize, size and zero. PointToVec2D reverses that mapping for
 * mouse input. SetStav takes an int code that picks the editing mode. Click, MouseDown, MouseMove
 * and MouseUp then hit-test the Curve within five pixels to select, add, place or drag elements,
 * and completed actions mostly return to cursor mode and repaint. The host reads profile and force
 * settings and the dimension-value handshake back through properties.
 */
using System;
using System.Drawing;

namespace ClassLibraryStatika
{
	/// <summary>
	/// Holds one Curve and the view and edit state for it; the Graphics and window size are fixed
	/// at construction, while the world size can change through Size.
	/// </summary>
	public class Graf2D
	{
		/// <summary>
		/// Pixel size of the drawing area; every mapping multiplies by it and divides by size, so
		/// both need non-zero components.
		/// </summary>
		private Vec2D winSize;		//velikost okna
		private Vec2D size;			//velikost souradneho systemu v metrech
		/// <summary>
		/// Offset added to world coordinates before scaling, set to 6% of size.x and half of size.y
		/// so world (0,0) lands near the left edge at mid-height. Example: size (10,6) and winSize
		/// (800,600) give zero (0.6,3) and origin pixel (48,300).
		/// </summary>
		private Vec2D zero;			//pocatek souradnic
		/// <summary>
		/// Vec3DToPoint takes (y,z) for 1, (x,z) for 2 and (x,y) for any other value.
		/// </summary>
		private int rovina;			//0 = 3D, 1 = YZ, 2 = XZ, 3 = XY.
		private bool soucastJe2D;	//informace, zda je soucast rovinna
		private Curve curve;		//lomena cara deklarujici 2D nebo 3D soucast
		private Profile profil;		//profil a material elementu
		/// <summary>
		/// Set whenever profil or stSily is replaced or edited here; exposed through ZmenaProfilu
		/// and ZmenaSil so the host can notice and reset them.
		/// </summary>
		private bool zmenaProfilu;
		private bool zmenaSil;
		/// <summary>
		/// World units per screen pixel times 0.4; a force is drawn this times its value long, so a
		/// value of 100 gives a 40 px shaft, and arrowheads and dimension barbs use multiples of
		/// it.
		/// </summary>
		private float zvyrazneniSil;	//maximalni velikost sipky a smeru sily
		private Vec3D tBod;			//pomocny vektor pro trasovani kurzorem
		/// <summary>
		/// Index of the element hit in MouseDown; MouseMove passes it to the Curve move call chosen
		/// by posunTyp.
		/// </summary>
		private int	tIndex;			//index pro operace posun, Posun() a PosunZkot(), jinak Pos()
		private bool trasovat;		//pri umistovani uhlu trasuje nulovou hranu uhlu kurzorem pri modifikovanem kurzoru
		private bool startDock;		//oznacuje, zda se jedna o pocatek tazeni mysi = Move, je rizena z programu pri MD, MU a Move.
		private Vec2D startDockPoint;	//bod odkud se tahlo mysi. Je pouzit k posunu o kernel delku.
		private Graphics graphic;
 		/// <summary>
 		/// Shared pen; Paint sets its colour per element and temporarily doubles its width for
 		/// major ticks, restoring it afterwards.
 		/// </summary>
 		private System.Drawing.Pen pen = new Pen(Color.Empty);
		private System.Drawing.Font font = new System.Drawing.Font("Arial",16);
		private System.Drawing.Font fontPopisku = new System.Drawing.Font("Arial",12);
		private System.Drawing.SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
		private Stav st;			//stav programu a zpusob zobrazeni podkladoveho kurzoru
		/// <summary>
		/// What a drag moves; chosen in MouseDown together with switching st to posun.
		/// </summary>
		private PosunTyp posunTyp;
		private Vazba.Typ stVazba;	//typ umistovane vazby
		private Sila stSily;			//typ a orientace umistovane sily
		private Status status;		//stavove informace pro menu programu (Ctrl+E)
		/// <summary>
		/// True from the moment two dimension points are selected until the host clears it; Click
		/// places the dimension only when it is false, and Delete does nothing while it is true.
		/// </summary>
		private bool nactiHodnotuKoty;	//proces k dotazu, kdy jsou oznacene 2 body a je treba se zeptat na hodnotu umistovane koty
		private float hodnotaKoty;		//hodnota koty ziskana v dialogu

		/// <summary>
		/// SetStav's int codes follow this order: 0 kurzor, 1 bod, 2 usecka, 4 posun, 5 vazba, 6
		/// sila, 7 kotaOsa, 8 kotaD.
		/// </summary>
		public enum Stav {kurzor, bod, usecka, oblouk, posun, vazba, sila, kotaOsa, kotaD, kotaUhel};
		/// <summary>
		/// NA means no drag target; the other values name the kind of element MouseMove moves.
		/// </summary>
		public enum PosunTyp {NA, bod, vazba, sila, silaSmer, kota};

		/// <summary>
		/// Starts in cursor mode with a new Curve, a support as the next support type, a force F of
		/// 100 as the next force and a circular profile; both change flags start true so the host
		/// refreshes its panels.
		/// </summary>
		public Graf2D(Vec2D inWinSize, Vec2D inSize, Graphics graph, bool inSoucastJe2D)
		{   winSize = inWinSize;
			size = inSize;
			// Same formulas as the Size setter; the two must stay in step.
			zero = new Vec2D(0.06f * size.x, size.y/2);
			zvyrazneniSil = size.x/winSize.x * 0.4f;
		
			rovina = 3;
			soucastJe2D = inSoucastJe2D;
			curve = new Curve(soucastJe2D);
			graphic = graph;
   			st = Stav.kurzor;
			posunTyp = PosunTyp.NA;

			stVazba = Vazba.Typ.Podpora;
			stSily = new Sila(Sila.Typ.F, 100, true);

			profil = new Profile(Profile.Tvar.kruh, 15, 15, true, false, 15,15,0);
			zmenaProfilu = true;
			zmenaSil = true;
			tBod = new Vec3D();
			tIndex = 0;
			trasovat = false;
			startDock = false;
			startDockPoint = new Vec2D();	//pocatek souradnicoveho systemu
			status = new Status();
		}
		/// <summary>
		/// Replaces the Curve with one read from fName and resets the editing state as the
		/// constructor does; view geometry and Graphics are kept, and soucastJe2D is taken from the
		/// loaded Curve.
		/// </summary>
		public void Load(string fName)
		{	rovina = 3;
			curve = new Curve(fName);
			soucastJe2D = curve.SoucastJe2D;
			st = Stav.kurzor;
			posunTyp = PosunTyp.NA;
			stVazba = Vazba.Typ.Podpora;
			stSily = new Sila(Sila.Typ.F, 100, true);
			profil = new Profile(Profile.Tvar.kruh, 15, 15, true, false, 15,15,0);
			zmenaProfilu = true;
			zmenaSil = true;
			tBod = new Vec3D();
			tIndex = 0;
			trasovat = false;
			startDock = false;
			startDockPoint = new Vec2D();	//pocatek souradnicoveho systemu
			status = new Status();
		}
		public void Save(string fName)
		{	curve.Save(fName);
		}
		#region Paint - vykresluje okno 2D
		/// <summary>
		/// Redraws in fixed layers: axes and ticks, supports, dimensions, the polyline, then forces
		/// and moments, so later layers cover earlier ones. Every position goes through
		/// Vec2DToPoint or Vec3DToPoint, so the picture depends on size, zero and rovina.
		/// </summary>
		public void Paint()
		{   int i, j, k, rr;
			int w, h, count;
			Point orig = new Point(0,0), end = new Point(0,0);
		    graphic.Clear(SystemColors.ControlLightLight);
			pen.Color = Color.FromName("Black");
			brush.Color = pen.Color;

			{	//vykresleni souradnic
				// Picks a major spacing j from 1, 2, 5, 10, 20, 50 and so on as the first value
				// not below a twentieth of the axis length, and a minor spacing count of j/5, or 1
				// when j is 1, 2 or 5. Example: size.x 300 gives i 15, the loop ends with j 20,
				// and count becomes 4.
				i = (int)size.x/20;
				count = 1;
				j = count;
				while(j < i)
				{	j = 2 * count;
					if(j < i) j = 5 * count;
					if(j < i) {count = 10 * count; j = count;}
				}
				if(count > 1) count = j/5;
				// w is the world length right of the origin; the axis runs to the last minor tick,
				// k*count. Example: size.x 300 gives w 282, k 70 and an axis to 280.
				w = (int)(size.x - zero.x);
				k = w/count;
				orig = Vec2DToPoint(0,0);
				end = Vec2DToPoint(k*count,0);
				graphic.DrawLine(pen, orig, end);
				orig = Vec2DToPoint(w,0);
				// The horizontal axis is labelled Y in the YZ view and X otherwise.
				switch (rovina)
				{   case 1:	graphic.DrawString("Y", font, brush, orig.X-50, orig.Y);
							break;
					case 2:	graphic.DrawString("X", font, brush, orig.X-50, orig.Y);
							break;
					default:graphic.DrawString("X", font, brush, orig.X-50, orig.Y);
							break;
				}
				for(rr=1; rr<k; rr++)
				{	orig = Vec2DToPoint(rr*count, 0);
					end = orig;
					orig.Y += 4;
					end.Y -= 4;
					graphic.DrawLine(pen, orig, end);
				}
				float tl = pen.Width;
				pen.Width = 2*tl;
				// Major ticks are labelled in world units; with w 282 and j 20 the loop runs rr 1
				// to 13, labelling 20 through 260.
				count = w/j;
				for(rr=1; rr<count; rr++)
				{	orig = Vec2DToPoint(rr*j, 0);
					end = orig;
					orig.Y += 8;
					end.Y -= 8;
					graphic.DrawLine(pen, orig, end);
					graphic.DrawString((j*rr).ToString(), fontPopisku, brush, orig.X, orig.Y-8);
				}
				pen.Width = tl;

				// Same spacing search for the vertical axis, but against a tenth of size.y; h is
				// about half the height because zero.y is size.y/2, and ticks run from -k to k.
				i = (int)size.y/10;
				count = 1;
				j = count;
				while(j < i)
				{	j = 2 * count;
					if(j < i) j = 5 * count;
					if(j < i) {count = 10 * count; j = count;}
				}
				if(count > 1) count = j/5;
				h = (int)(size.y - zero.y);
				k = h/count;
				orig = Vec2DToPoint(0,-k*count);
				end = Vec2DToPoint(0,k*count);
				graphic.DrawLine(pen, orig, end);
				orig = Vec2DToPoint(0,h);
				switch (rovina)
				{   case 1:	graphic.DrawString("Z", font, brush, orig.X, orig.Y+40);
							break;
					case 2:	graphic.DrawString("Z", font, brush, orig.X, orig.Y+40);
							break;
					default:graphic.DrawString("Y", font, brush, orig.X, orig.Y+40);
							break;
				}
				// Minor ticks include rr = 0 at the origin; the major loop below skips the tick
				// there but still prints the 0 label.
				for(rr=1-k; rr<k; rr++)
				{	orig = Vec2DToPoint(0, rr*count);
					end = orig;
					orig.X += 4;
					end.X -= 4;
					graphic.DrawLine(pen, orig, end);
				}
				tl = pen.Width;
				pen.Width = 2*tl;
				count = h/j;
				for(rr=1-count; rr<count; rr++)
				{	orig = Vec2DToPoint(0, rr*j);
					end = orig;
					orig.X += 8;
					end.X -= 8;
					if(rr != 0) graphic.DrawLine(pen, orig, end);
					graphic.DrawString((j*rr).ToString(), fontPopisku, brush, orig.X-50, orig.Y-10);
				}
				pen.Width = tl;
			}
			{	//vazby
				// Each support is a 24-pixel bitmap loaded from the working directory; the three
				// points given to DrawImage are the destination's upper-left, upper-right and
				// lower-left corners, which allows rotation. Selected supports are blue, others
				// green, and names use the brush, still black here.
				for(i=0; i<curve.PocVazeb; i++)
				{	Vazba vazba = curve.GetVazba(i);
					orig = Vec3DToPoint(vazba.R);
					if(vazba.Oznacena) pen.Color = Color.FromName("Blue");
					else pen.Color = Color.FromName("Green");
					switch(vazba.GetTyp)
					{	case Vazba.Typ.Podpora:
						{   Image img = Image.FromFile("Img081Podpora.bmp");
							Point[] points = 
							{	new Point(orig.X - 12, orig.Y),
								new Point(orig.X + 12, orig.Y),
								new Point(orig.X - 12, orig.Y + 24)
							};
							graphic.DrawImage(img, points);
							img.Dispose();
							graphic.DrawString(vazba.Name, font, brush, orig.X + 12, orig.Y + 12);
							break;
						}
						case Vazba.Typ.Rotacni:
						{   Image img = Image.FromFile("Img082Rotacni.bmp");
							Point[] points = 
							{	new Point(orig.X - 12, orig.Y -2),
								new Point(orig.X + 12, orig.Y -2),
								new Point(orig.X - 12, orig.Y + 22)
							};
							graphic.DrawImage(img, points);
							img.Dispose();
							graphic.DrawString(vazba.Name, font, brush, orig.X + 12, orig.Y + 12);
							break;
						}
						case Vazba.Typ.Posuvna:
						{	Image img = Image.FromFile("Img083Posuvna.bmp");
							// The sliding support is turned so its top edge runs along Smer
							// projected into the view; kuVec2D is that direction turned 90°
							// counter-clockwise, and Y offsets are subtracted because screen Y
							// grows downward. A direction with no in-view component falls back to
							// the upright image.
							Vec2D uVec2D = new Vec2D(vazba.Smer.ToVec2D(rovina));
							Point[] points;
							if(uVec2D.Norm() != 0)
							{	uVec2D /= uVec2D.Norm();
							    Vec2D kuVec2D = new Vec2D(-uVec2D.y, uVec2D.x);
							    Vec2D p1 = new Vec2D(-12 * uVec2D + 11 * kuVec2D);
							    Vec2D p2 = new Vec2D(12 * uVec2D + 11 * kuVec2D);
							    Vec2D p3 = new Vec2D(-12 * uVec2D - 13 * kuVec2D);
								points = new Point[] {new Point(orig.X + (int)(p1.x), orig.Y - (int)(p1.y)),
													  new Point(orig.X + (int)(p2.x), orig.Y - (int)(p2.y)),
													  new Point(orig.X + (int)(p3.x), orig.Y - (int)(p3.y))};
							}
							else points = new Point[] {	new Point(orig.X - 12, orig.Y),
														new Point(orig.X + 12, orig.Y),
														new Point(orig.X - 12, orig.Y + 24)};
							graphic.DrawImage(img, points);
							img.Dispose();
							graphic.DrawString(vazba.Name, font, brush, orig.X + 6, orig.Y + 6);
							break;
						}
						case Vazba.Typ.PosuvnaRotacni:
						{   Image img = Image.FromFile("Img084PosuvnaRotacni.bmp");
							Point[] points = 
							{	new Point(orig.X - 12, orig.Y),
								new Point(orig.X + 12, orig.Y),
								new Point(orig.X - 12, orig.Y + 24)
							};
							graphic.DrawImage(img, points);
							img.Dispose();
							graphic.DrawString(vazba.Name, font, brush, orig.X + 12, orig.Y + 12);
							break;
						}
						case Vazba.Typ.Vetknuti:
						{	Vec2D uVec2D = new Vec2D(vazba.Smer.ToVec2D(rovina));
							Point[] points;
							if(uVec2D.Norm() != 0)
							{	uVec2D /= uVec2D.Norm();
								Vec2D kuVec2D = new Vec2D(-uVec2D.y, uVec2D.x);
							    Vec2D p1 = new Vec2D(13 * kuVec2D);
							    Vec2D p2 = new Vec2D(6 * uVec2D + 13 * kuVec2D);
							    Vec2D p3 = new Vec2D(-13 * kuVec2D);
								points = new Point[] {new Point(orig.X + (int)(p1.x), orig.Y - (int)(p1.y)),
													  new Point(orig.X + (int)(p2.x), orig.Y - (int)(p2.y)),
													  new Point(orig.X + (int)(p3.x), orig.Y - (int)(p3.y))};
							}
							else points = new Point[] { new Point(orig.X, orig.Y - 13), new Point(orig.X + 6, orig.Y - 13), new Point(orig.X, orig.Y + 13) };
							Image img = Image.FromFile("Img085Vetknuti.bmp");
							graphic.DrawImage(img, points);
							img.Dispose();
							graphic.DrawString(vazba.Name, font, brush, orig.X + 6, orig.Y + 6);
							break;
						}
					}
				}
			}
			{	//koty
				// Each dimension draws extension lines from its two points, a dimension line
				// offset by Posun along uVec3DSmer, an arrowhead at each end and the value text;
				// selected ones are purple, others magenta, and the brush is reset to black
				// afterwards.
				count = curve.PocKot;
				if(count > 0)
				{	Point odk = new Point();
					Point dok = new Point();
					for(i=0; i<count; i++)
					{	Kota kota = curve.GetKota(i);
						if(kota.Oznacena)
						{	pen.Color = Color.FromName("Purple");
							brush.Color = Color.FromName("Purple");
						}
						else
						{	pen.Color = Color.FromName("Magenta");
							brush.Color = Color.FromName("Magenta");
						}
						orig = Vec3DToPoint(curve.GetDot(kota.A));
						end = Vec3DToPoint(curve.GetDot(kota.B));
						{	Vec3D uVec3DPocatekBaru = new Vec3D(curve.GetDot(kota.A), curve.GetDot(kota.B)) / 2 + curve.GetDot(kota.A);
							Vec3D uVec3DBod, uVec3DSmer;
							uVec3DBod = new Vec3D(0,0,0);
							uVec3DSmer = new Vec3D(0,0,0);
							float dlzka = 0;
							switch(kota.typ)
							{	case Kota.Typ.Osa:
								{	uVec3DBod[kota.IOsy] = new Vec3D(1,1,1)[kota.IOsy];
									uVec3DSmer = new Vec3D(uVec3DBod.Kolmy(rovina));
									if(uVec3DSmer.x+uVec3DSmer.y+uVec3DSmer.z < 0)
									{	uVec3DSmer = -1 * uVec3DSmer;
									}
									dlzka = 1 * new Vec3D(curve.GetDot(kota.A), curve.GetDot(kota.B))[kota.IOsy];
									break;
								}
								case Kota.Typ.D:
								{	uVec3DBod = new Vec3D(curve.GetDot(kota.A), curve.GetDot(kota.B));
									uVec3DBod[rovina] = 0;
									dlzka = uVec3DBod.Norm();
									if(dlzka == 0) break;
									uVec3DBod /= dlzka;
									uVec3DSmer = new Vec3D(0,0,0);
									uVec3DSmer[rovina] = 1;
									uVec3DSmer = new Vec3D(uVec3DSmer * uVec3DBod);
									uVec3DSmer /= uVec3DSmer.Norm();
									break;
								}
								// Angle dimensions set no directions, so dlzka stays 0 and every
								// point computed below maps to the base point.
								case Kota.Typ.Uhel:
								{
									break;
								}
							}
							// Extension lines run 3 world units past the dimension line on the
							// side Posun points to; a Posun of 0 uses the negative side.
							if(kota.Posun > 0)
							{   odk = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun + 3) * uVec3DSmer - dlzka/2 * uVec3DBod);
								dok = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun + 3) * uVec3DSmer + dlzka/2 * uVec3DBod);
							}
							else
							{   odk = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun - 3) * uVec3DSmer - dlzka/2 * uVec3DBod);
								dok = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun - 3) * uVec3DSmer + dlzka/2 * uVec3DBod);
							}
							graphic.DrawLine(pen, orig, odk);
							graphic.DrawLine(pen, end, dok);
							{	odk = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun) * uVec3DSmer - Math.Abs(dlzka)/2 * uVec3DBod);
								dok = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun) * uVec3DSmer + Math.Abs(dlzka)/2 * uVec3DBod);
								graphic.DrawLine(pen, odk, dok);
							}
							// Barbs reach back 25·zvyrazneniSil along the line from each end and
							// 15·zvyrazneniSil to each side, about 10 px by 6 px.
							orig = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun + 15*zvyrazneniSil) * uVec3DSmer
								 - (Math.Abs(dlzka)/2 - 25*zvyrazneniSil) * uVec3DBod);
							end = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun - 15*zvyrazneniSil) * uVec3DSmer
								 - (Math.Abs(dlzka)/2 - 25*zvyrazneniSil) * uVec3DBod);
							graphic.DrawLine(pen, odk, orig);
							graphic.DrawLine(pen, odk, end);
							orig = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun + 15*zvyrazneniSil) * uVec3DSmer
								 + (Math.Abs(dlzka)/2 - 25*zvyrazneniSil) * uVec3DBod);
							end = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun - 15*zvyrazneniSil) * uVec3DSmer
								 + (Math.Abs(dlzka)/2 - 25*zvyrazneniSil) * uVec3DBod);
							graphic.DrawLine(pen, dok, orig);
							graphic.DrawLine(pen, dok, end);
							orig = Vec3DToPoint(uVec3DPocatekBaru + (kota.Posun) * uVec3DSmer);
							// The value text goes above the dimension line when the offset
							// direction is mostly vertical in the view, otherwise to its left.
							if(Math.Abs(uVec3DSmer.ToVec2D(rovina).x) < Math.Abs(uVec3DSmer.ToVec2D(rovina).y))
							{	graphic.DrawString(kota.Hodnota.ToString(), fontPopisku, brush, orig.X-15, orig.Y-25);
							}
							else
							{	graphic.DrawString(kota.Hodnota.ToString(), fontPopisku, brush, orig.X-30, orig.Y-12);
							}
						}
					}
					brush.Color = Color.FromName("Black");
				}
			}
			{	//body a useky
				// The first point gets only a circle; each later point also gets an X, and segment
				// i, ending at point i, is red when selected, as are selected points.
				if(curve.Length > 0)
				{	orig = Vec3DToPoint(curve.GetDot(0));
					if(curve.GetJeOznacenBod(0)) pen.Color = Color.FromName("Red");
					else pen.Color = Color.FromName("Black");

					graphic.DrawEllipse(pen, orig.X-5, orig.Y-5, 10, 10); 
					for(i=1; i<curve.Length; i++)
					{	end = Vec3DToPoint(curve.GetDot(i));
						if(curve.GetJeOznacenaUsecka(i)) pen.Color = Color.FromName("Red");
						else pen.Color = Color.FromName("Black");
						graphic.DrawLine(pen, orig, end);
						orig = end;
						if(curve.GetJeOznacenBod(i)) pen.Color = Color.FromName("Red");
						else pen.Color = Color.FromName("Black");
						graphic.DrawEllipse(pen, orig.X-5, orig.Y-5, 10, 10);
						graphic.DrawLine(pen, orig.X-5, orig.Y-5, orig.X+5, orig.Y+5);
						graphic.DrawLine(pen, orig.X+5, orig.Y-5, orig.X-5, orig.Y+5);
					}
				}
			}
			{	//sily a momenty
				// Blue when selected, black otherwise; the brush follows so names match their
				// arrows.
				for(i=0; i<curve.PocSil; i++)
				{	Sila sila = curve.GetSila(i);
					if(sila.Oznacena) pen.Color = Color.FromName("Blue");
					else pen.Color = Color.FromName("Black");
					brush.Color = pen.Color;
					switch(sila.GetTyp)
					{	case Sila.Typ.F:
						{	orig = Vec3DToPoint(sila.R);
							Vec3D uVec3D = new Vec3D(sila.Smer.Kolmy(rovina));
							// The tip sits at R and the tail lies Hodnota·zvyrazneniSil back along
							// −Smer; a negative value puts the tail on the +Smer side and flips
							// the barbs with it, so the tip stays at R.
							end = Vec3DToPoint(sila.R - zvyrazneniSil * sila.Hodnota * sila.Smer);
							Point z1 = new Point(), z2 = new Point();
							if(sila.Hodnota > 0)
							{	z1 = Vec3DToPoint(sila.R + 15 * zvyrazneniSil * uVec3D - 25 * zvyrazneniSil * sila.Smer);
								z2 = Vec3DToPoint(sila.R - 15 * zvyrazneniSil * uVec3D - 25 * zvyrazneniSil * sila.Smer);
							}	
							else
							{	z1 = Vec3DToPoint(sila.R + 15 * zvyrazneniSil * uVec3D + 25 * zvyrazneniSil * sila.Smer);
								z2 = Vec3DToPoint(sila.R - 15 * zvyrazneniSil * uVec3D + 25 * zvyrazneniSil * sila.Smer);
							}
							graphic.DrawLine(pen, orig, end);
							graphic.DrawLine(pen, orig, z1);
							graphic.DrawLine(pen, orig, z2);
							graphic.DrawString(sila.Name, fontPopisku, brush, end.X, end.Y);
							break;
						}	
						case Sila.Typ.Mo:
						{	Vec3D uVec3D;
							// Reference direction is the segment from refBod to the next point, or
							// the view's X axis when refBod is the last point or that segment has
							// no length in the view.
							if(sila.refBod + 1 < curve.Length)
							{	uVec3D = new Vec3D(curve.GetDot(sila.refBod), curve.GetDot(sila.refBod + 1));
								if(uVec3D.ToVec2D(rovina).Norm() == 0) uVec3D = new Vec3D((new Vec2D(1,0)).ToVec3D(rovina));
								else uVec3D /= uVec3D.Norm();
							}
							else uVec3D = new Vec3D((new Vec2D(1,0)).ToVec3D(rovina));
							// The moment is drawn along the product of Smer and that direction,
							// projected into the view; if the projection vanishes nothing is
							// drawn. Sign follows Hodnota and size grows with the square root of
							// |Hodnota|: value 100 gives d 5 and a shaft of 4d = 20 steps of
							// zvyrazneniSil, about 8 px.
							Vec3D uVec3D2 = new Vec3D(sila.Smer * uVec3D);
							Vec2D uVec2D2 = new Vec2D(uVec3D2.ToVec2D(rovina));
							if(uVec2D2.Norm() > 0)
							{	uVec2D2 = Math.Sign(sila.Hodnota) * zvyrazneniSil * uVec2D2 / uVec2D2.Norm();
								Vec2D uVec2D = new Vec2D(uVec3D.ToVec2D(rovina));
								uVec2D = zvyrazneniSil * uVec2D / uVec2D.Norm();
								float d = (float)Math.Sqrt(Math.Abs(sila.Hodnota))/2;
								// Shaft from R + 2d to R − 2d along uVec2D2, each end bent back by
								// d along the reference direction into a hook carrying two barbs.
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + 2 * d * uVec2D2);
								end = Vec2DToPoint(sila.R.ToVec2D(rovina) - 2 * d * uVec2D2);
								graphic.DrawLine(pen, orig, end );
								graphic.DrawString(sila.Name, font, brush, end.X, end.Y);
								Point z1 = new Point();
								z1 = Vec2DToPoint(sila.R.ToVec2D(rovina) + 2 * d * uVec2D2 - d * uVec2D);
								graphic.DrawLine(pen, orig, z1 );
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2*d+15) * uVec2D2 - (d - 25) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + (2*d-15) * uVec2D2 - (d - 25) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								z1 = Vec2DToPoint(sila.R.ToVec2D(rovina) - 2 * d * uVec2D2 + d * uVec2D);
								graphic.DrawLine(pen, end, z1 );
								orig =  Vec2DToPoint(sila.R.ToVec2D(rovina) - (2*d-15) * uVec2D2 + (d - 25) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								orig =  Vec2DToPoint(sila.R.ToVec2D(rovina) - (2*d+15) * uVec2D2 + (d - 25) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
							}
							break;
						}	
						case Sila.Typ.Mk:
						{
							// Same drawing scheme as Mo, but the shaft runs perpendicular to Smer
							// itself through kuVec2D, signed by Hodnota; nothing is drawn when
							// Smer has no in-view component.
							Vec3D uVec3D = new Vec3D(sila.Smer);
							if(uVec3D.ToVec2D(rovina).Norm() > 0)
							{	Vec2D uVec2D = new Vec2D(uVec3D.ToVec2D(rovina));
								uVec2D = zvyrazneniSil * uVec2D / uVec2D.Norm();
								Vec2D kuVec2D = Math.Sign(sila.Hodnota) * new Vec2D(-uVec2D.y, uVec2D.x);
								float d = (float)Math.Sqrt(Math.Abs(sila.Hodnota))/2;
								Point z1 = new Point();
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + 2 * d * kuVec2D);
								end = Vec2DToPoint(sila.R.ToVec2D(rovina) - 2 * d * kuVec2D);
								graphic.DrawLine(pen, orig, end );
								graphic.DrawString(sila.Name, font, brush, end.X, end.Y);
								z1 = Vec2DToPoint(sila.R.ToVec2D(rovina) + d * kuVec2D - d * uVec2D);
								graphic.DrawLine(pen, orig, z1 );
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + (d+27.5f) * kuVec2D - (d-7.5f) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								orig = Vec2DToPoint(sila.R.ToVec2D(rovina) + (d+7.5f) * kuVec2D - (d-27.5f) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								z1 = Vec2DToPoint(sila.R.ToVec2D(rovina) - d * kuVec2D + d * uVec2D);
								graphic.DrawLine(pen, end, z1 );
								orig =  Vec2DToPoint(sila.R.ToVec2D(rovina) - (d+27.5f) * kuVec2D + (d-7.5f) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
								orig =  Vec2DToPoint(sila.R.ToVec2D(rovina) - (d+7.5f) * kuVec2D + (d-27.5f) * uVec2D);
								graphic.DrawLine(pen, z1, orig );
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// World to pixel: x adds zero.x and scales by winSize.x/size.x; y does the same but is
		/// subtracted from winSize.y so world Y grows upward. The int casts truncate rather than
		/// round.
		/// </summary>
		public Point Vec2DToPoint(int x, int y)
		{   Point orig = new Point((int)((winSize.x * (x + zero.x)) / size.x),
									(int)(winSize.y - (winSize.y * (y + zero.y)) / size.y));
			return orig;
		}
		public Point Vec2DToPoint(Vec2D vec)
		{   Point orig = new Point((int)((winSize.x * (vec.x + zero.x)) / size.x),
										(int)(winSize.y - (winSize.y * (vec.y + zero.y)) / size.y));
			return orig;
		}
		/// <summary>
		/// Inverse of Vec2DToPoint apart from truncation: pixel (48,300) with size (10,6) and
		/// winSize (800,600) gives (0,0).
		/// </summary>
		public Vec2D PointToVec2D(Point point)
		{   Vec2D vec = new Vec2D((point.X * size.x)/winSize.x - zero.x,
									size.y - (point.Y * size.y)/winSize.y - zero.y);
			return vec;
		}
		/// <summary>
		/// Same mapping as Vec2DToPoint after picking the two components named by rovina; rovina 0
		/// and 3 both use x and y.
		/// </summary>
		public Point Vec3DToPoint(Vec3D vec)
		{   Point orig;
			switch(rovina)
			{   case 1: orig = new Point((int)((winSize.x * (vec.y + zero.x)) / size.x),
											(int)(winSize.y - (winSize.y * (vec.z + zero.y)) / size.y));
						break;
				case 2:	orig = new Point((int)((winSize.x * (vec.x + zero.x)) / size.x),
											(int)(winSize.y - (winSize.y * (vec.z + zero.y)) / size.y));
						break;
				default:orig = new Point((int)((winSize.x * (vec.x + zero.x)) / size.x),
											(int)(winSize.y - (winSize.y * (vec.y + zero.y)) / size.y));
						break;
			}
			return orig;
		}
		#endregion
		/// <summary>
		/// Entering some modes acts at once on the current selection: bod splits the one selected
		/// segment, vazba and sila place on the single selected point or segment, and the kota
		/// modes flag the value dialog when two points are selected. Otherwise the selection is
		/// cleared and Click waits for picks; the nested SetStav = 0 returns to cursor mode. Codes
		/// without a case leave st unchanged.
		/// </summary>
		public int SetStav
		{   set{
				switch(value)
				{   case 0: st = Stav.kurzor;
							curve.Oznacovat(true, true, true, true);
							break;
					case 1: st = Stav.bod;
							// The immediate split needs exactly one segment and no point selected;
							// this path repaints itself.
							if(curve.OznacenychBodu == 0 && curve.OznacenychUsecek == 1)
							{	curve.Rozdel();
								curve.Odznac();
								SetStav = 0;
								this.Paint();
							}else{
								curve.Odznac();
								curve.Oznacovat(false, true, false, false);
							}
							break;
					case 2: st = Stav.usecka;
							// If the only selection is one end point of the polyline, it is kept
							// so the next Click extends the line from it.
							if(curve.OznacenychBodu == 1 && curve.JeOznacenKoncovy() && curve.OznacenychUsecek == 0)
							{	curve.Oznacovat(false, false, false, false);
							}
							else
							{	curve.Odznac();
								curve.Oznacovat(true, false, false, false);
							}
							break;
					case 4: st = Stav.posun;
							curve.Oznacovat(false, false, false, false);
							break;	//posun - tahani se provede v MouseMove
					case 5: st = Stav.vazba;
							if(curve.OznacenychBodu + curve.OznacenychUsecek == 1)
							{	curve.UmistiVazbu(stVazba);
								SetStav = 0;
								curve.Odznac();
							}else{
								curve.Odznac();
								curve.Oznacovat(true, true, false, false);
							}
							break;
					case 6: st = Stav.sila;
							if(curve.OznacenychBodu + curve.OznacenychUsecek == 1)
							{	curve.UmistiSilu(stSily, rovina);
								SetStav = 0;
								curve.Odznac();
							}else{
								curve.Odznac();
								curve.Oznacovat(true, true, false, false);
							}
							break;
					case 7: //kotaOsa
							st = Stav.kotaOsa;
							nactiHodnotuKoty = false;
							// Tells the host to ask for the value; Click places the dimension only
							// after the host resets the flag.
							if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0)
							{	nactiHodnotuKoty = true;	//bude se zobrazovat dialog hodnoty koty
							}else{
								curve.Odznac();
								curve.Oznacovat(true, false, false, false);
							}
							break;
					case 8: //kota v rovine
							st = Stav.kotaD;
							nactiHodnotuKoty = false;
							if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0)
							{	nactiHodnotuKoty = true;	//bude se zobrazovat dialog hodnoty koty
							}else{
								curve.Odznac();
								curve.Oznacovat(true, false, false, false);
							}
							break;
				}
			}
		}
		public Stav GetStav
		{   get{return st;}
		}
		/// <summary>
		/// Changing the world size also recomputes zero and zvyrazneniSil with the constructor's
		/// formulas, but does not repaint.
		/// </summary>
		public Vec2D Size
		{   set
            {   size = value;
			    zero = new Vec2D(0.06f * size.x, size.y/2);		//zprisnuje osy na levem okraji
			    zvyrazneniSil = size.x/winSize.x * 0.4f;
            }
			get{return size;}
		}
		public void SetStavVazby(Vazba.Typ inTyp)
		{   stVazba = inTyp;
			switch(stVazba)
			{   case Vazba.Typ.Podpora: break;
				case Vazba.Typ.Rotacni: break;
				case Vazba.Typ.Posuvna: break;
				case Vazba.Typ.PosuvnaRotacni: break;
				case Vazba.Typ.Vetknuti: break;
			}	
		}
		/// <summary>
		/// Only changes the type of the next force; unlike the other two overloads it does not
		/// touch forces already placed.
		/// </summary>
		public void SetStavSily(Sila.Typ inTyp)
		{   stSily.typ = inTyp;
			zmenaSil = true;
		}
		/// <summary>
		/// When any force is selected, the current value and the new Kolma are passed to
		/// Curve.SetSila.
		/// </summary>
		public void SetStavSily(bool inKolme)
		{   stSily.Oznacena = true;
			stSily.Kolma = inKolme;
			if(curve.OznacenychSil > 0)
 			{	curve.SetSila(stSily.Hodnota, stSily.Kolma, stSily.Oznacena);
			}
			zmenaSil = true;
		}
		public void SetStavSily(float inHodnota)
		{   stSily.Hodnota = inHodnota;
			if(curve.OznacenychSil > 0)
 			{	curve.SetSila(stSily.Hodnota, stSily.Kolma, stSily.Oznacena);
			}
			zmenaSil = true;
		}
		/// <summary>
		/// The hit tolerance is 5 pixels converted to world units per axis; 800 px across 10 units
		/// gives 0.0625. The action depends on st, and most completed actions clear the selection
		/// and return to cursor mode.
		/// </summary>
		public void Click(Point point)
		{	//jde se umistit prvek podle stSily. Umistuje se na oznacene body
            Vec2D tol = new Vec2D(5 * size.x/winSize.x, 5 * size.y/winSize.y);
			Vec2D pos = PointToVec2D(point);
            zmenaProfilu = true;
			bool on;
			switch(st)
			{   case Stav.kurzor:	on = curve.OznacVazbu(pos, tol, rovina);
									if(!on)
									if(on = curve.OznacSilu(pos, tol, rovina))
									{	stSily = curve.GetSily(stSily);
										ZmenaSil = true;
									}
									if(!on)
									if(on = curve.OznacSiluSmer(pos, tol, rovina, zvyrazneniSil))
									{	stSily = curve.GetSily(stSily);
										ZmenaSil = true;
									}
									if(!on)	
									if(on = curve.OznacBod(pos, tol, rovina))
									{	profil = curve.GetProfil(profil);
										zmenaProfilu = true;
									}
									if(!on)	
									if(on = curve.OznacUsecku(pos, tol, rovina))
									{	profil = curve.GetProfil(profil);
										zmenaProfilu = true;
									}
									if(!on)	
									if(on = curve.OznacKotu(pos, tol, rovina)) return;
									break;
				// A click on a segment selects it; when that leaves exactly one segment and no
				// points, the segment is split and the mode ends.
				case Stav.bod:	if(on = curve.OznacUsecku(pos, tol, rovina))
								{	profil = curve.GetProfil(profil);
									zmenaProfilu = true;
								}
								if(curve.OznacenychBodu == 0 && curve.OznacenychUsecek == 1)
								{	curve.Rozdel();
									curve.Odznac();
									SetStav = 0;
									return;
								}
								break;
				// With one end point already selected, the click position becomes a new point
				// joined to it with the current profil; otherwise the click tries to select a
				// point and keeps the selection only if it is an end point.
				case Stav.usecka: if(curve.OznacenychBodu == 1 && curve.JeOznacenKoncovy()	//dalsi usecka navazuje
									&& curve.OznacenychUsecek == 0)
								{	
									curve.AddSegment(pos.ToVec3D(rovina), profil);
									SetStav = 0;
									curve.Odznac();
									return;
								}
								if(on = curve.OznacBod(pos, tol, rovina))
								{	profil = curve.GetProfil(profil);
									zmenaProfilu = true;
								}
								if(curve.JeOznacenKoncovy())
								{	
								}
								else curve.Odznac();
								break;
				// A point is tried before a segment; placement needs exactly one selected element,
				// otherwise the selection is reset and picking starts again.
				case Stav.vazba: if(!(on = curve.OznacBod(pos, tol, rovina)))
								 {	on = curve.OznacUsecku(pos, tol, rovina);
								 }
								if(on)
								{	if(curve.OznacenychBodu + curve.OznacenychUsecek == 1)
									{	curve.UmistiVazbu(stVazba);
										curve.Odznac();
										SetStav = 0;
									} else {
										curve.Odznac();
										curve.Oznacovat(true, true, false, false);
									}
								}
								break;
				case Stav.sila: if(!(on = curve.OznacBod(pos, tol, rovina)))
								 {	on = curve.OznacUsecku(pos, tol, rovina);
								 }
								if(on)
								{	if(curve.OznacenychBodu + curve.OznacenychUsecek == 1)
									{	curve.UmistiSilu(stSily, rovina);
										curve.Odznac();
										SetStav = 0;
										return;
									} else {
										curve.Odznac();    //odpovaji vazbe
										curve.Oznacovat(true, true, false, false);
									}
								}
								break;
				case Stav.kotaOsa:
								// Earlier clicks collect points, clearing on a segment or a third
								// point; once two are selected the host is signalled to ask for
								// the value, and the next click, after the flag is reset, places
								// the dimension using that click position.
								if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0)
								{	if(nactiHodnotuKoty == false)
									{	curve.UmistiKotu(Kota.Typ.Osa, hodnotaKoty, pos, tol, rovina);
										curve.Odznac();
										SetStav = 0;
										curve.PrepocetPolohyVazeb();	//koty ovlivnuji polohy vazeb a sil
										curve.PrepocetPolohySil();
										this.Paint();
									}else nactiHodnotuKoty = true;
								}else{
									curve.OznacBod(pos, tol, rovina);
									if(curve.OznacenychUsecek > 0) curve.Odznac();
									if(curve.OznacenychBodu > 2) curve.Odznac();
									if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0) nactiHodnotuKoty = true;
									curve.Oznacovat(true, false, false, false);
								}
								return;
				case Stav.kotaD:
								if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0)
								{	if(nactiHodnotuKoty == false)
									{	curve.UmistiKotu(Kota.Typ.D, hodnotaKoty, pos, tol, rovina);
										curve.Odznac();
										SetStav = 0;
										curve.PrepocetPolohyVazeb();	//koty ovlivnuji polohy vazeb a sil
										curve.PrepocetPolohySil();
										this.Paint();
									}else nactiHodnotuKoty = true;
								}else{
									curve.OznacBod(pos, tol, rovina);
									if(curve.OznacenychUsecek > 0) curve.Odznac();
									if(curve.OznacenychBodu > 2) curve.Odznac();
									if(curve.OznacenychBodu == 2 && curve.OznacenychUsecek == 0) nactiHodnotuKoty = true;
									curve.Oznacovat(true, false, false, false);
								}
								break;
			}
		}
		/// <summary>
		/// Only in cursor mode: the first hit in the order support, force, force direction, point,
		/// dimension stores its index in tIndex and its kind in posunTyp and switches to posun,
		/// which stops the later checks. Segments have no drag check here.
		/// </summary>
		public void MouseDown(Point point)
		{
            Vec2D tol = new Vec2D(5 * size.x/winSize.x, 5 * size.y/winSize.y);
			Vec2D pos = PointToVec2D(point);
			startDock = false;
			if(st == Stav.kurzor && curve.OznacVazbu(pos, tol, rovina))
			{	tIndex = curve.GetIndexOznacVazba(pos, tol, rovina);
				posunTyp = PosunTyp.vazba;
				st = Stav.posun;
			}
			if(st == Stav.kurzor && curve.OznacSilu(pos, tol, rovina))
			{	tIndex = curve.GetIndexOznacSila(pos, tol, rovina);
				posunTyp = PosunTyp.sila;
				st = Stav.posun;
			}
			if(st == Stav.kurzor && curve.OznacSiluSmer(pos, tol, rovina, zvyrazneniSil))
			{	tIndex = curve.GetIndexOznacSilaSmer(pos, tol, rovina, zvyrazneniSil);
				posunTyp = PosunTyp.silaSmer;
				st = Stav.posun;
			}
			if(st == Stav.kurzor && curve.OznacBod(pos, tol, rovina))
			{	tIndex = curve.GetIndexOznacBod(pos, tol, rovina);
				posunTyp = PosunTyp.bod;
				st = Stav.posun;
			}
			if(st == Stav.kurzor && curve.OznacKotu(pos, tol, rovina))
			{	tIndex = curve.GetIndexOznacKotu(pos, tol, rovina);
				posunTyp = PosunTyp.kota;
				st = Stav.posun;
			}
		}
		/// <summary>
		/// Ends a drag by returning to cursor mode and reloading stSily from the Curve so the host
		/// shows the current force; it repaints in every case.
		/// </summary>
		public void MouseUp(Point point)
		{   startDock = false;
			if(st == Stav.posun)
			{   SetStav = 0;
				stSily = curve.GetSily(stSily);
				zmenaSil = true;
			}
			this.Paint();
		}
		/// <summary>
		/// While dragging, each move passes the cursor's world position and tIndex to the Curve
		/// move call for posunTyp and then repaints.
		/// </summary>
		public void MouseMove(Point point)
		{	startDock = false;
			if(trasovat)
			{	if(st == Stav.usecka && curve.OznacenychBodu == 1 && curve.JeOznacenKoncovy()) 
				{   Vec2D pos = PointToVec2D(point);
					tBod = pos.ToVec3D(rovina);
					Paint();
				}
			}
			if(st == Stav.posun)
			{   Vec2D bod;
				switch(posunTyp)
				{	case PosunTyp.NA:
						break;
					case PosunTyp.bod:		//nelze posouvat kotevni body
						// The point move gets a vector built from the point's current view
						// position and the cursor; supports and forces are recomputed afterwards
						// because they sit on the geometry.
						Vec2D po = new Vec2D(curve.GetDot(tIndex).ToVec2D(rovina), PointToVec2D(point));
						curve.PosunZkotCelku(tIndex, po.ToVec3D(rovina));
						curve.PrepocetPolohyVazeb();
						curve.PrepocetPolohySil();
						this.Paint();
						break;
					case PosunTyp.vazba:
						Vec2D tol = new Vec2D(5 * size.x/winSize.x, 5 * size.y/winSize.y);
						bod = PointToVec2D(point);
						curve.PosunVazba(tIndex, bod, tol, rovina);
						// Only the moved support is recomputed here.
						curve.PrepocetPolohyVazeb(tIndex);
						Paint();
						break;
					case PosunTyp.sila:
						Vec2D tol2 = new Vec2D(5 * size.x/winSize.x, 5 * size.y/winSize.y);
						Vec2D pos2 = PointToVec2D(point);
						// Only the moved force is recomputed, and the same holds for a direction
						// drag.
						curve.PosunSila(tIndex, pos2, tol2, rovina);
						curve.PrepocetPolohySil(tIndex);
						Paint();
						break;
					case PosunTyp.silaSmer:
						Vec2D tol3 = new Vec2D(5 * size.x/winSize.x, 5 * size.y/winSize.y);
						Vec2D pos3 = PointToVec2D(point);
						curve.PosunSilaSmer(tIndex, pos3, tol3, rovina, zvyrazneniSil);
						curve.PrepocetPolohySil(tIndex);
						Paint();
						break;
					case PosunTyp.kota:
						Vec2D pos4 = PointToVec2D(point);
						curve.PosunKotu(tIndex, pos4, rovina);
						Paint();
						break;
				}
			}
		}
		/// <summary>
		/// Cancels the current mode and selection and repaints.
		/// </summary>
		public void Escape()
		{   curve.Odznac();
			SetStav = 0;
			this.Paint();
		}
		/// <summary>
		/// While a dimension value is pending, only the repaint happens; otherwise the Curve
		/// deletes its selection and the mode returns to cursor.
		/// </summary>
		public void Delete()
		{	if(nactiHodnotuKoty == false)
			{	curve.Delete();
				SetStav = 0;
            }
			this.Paint();
		}
		/// <summary>
		/// Hands the edited profil to the Curve.
		/// </summary>
		public void AplikujProfil()
		{   curve.SetProfil(profil);
		}
		public bool ZmenaProfilu
		{   get{return zmenaProfilu;}
			set{zmenaProfilu = value;}
		}
		public bool ZmenaSil
		{   get{return zmenaSil;}
			set{zmenaSil = value;}
		}
		public Profile Profil
		{   get{return profil;}
			set{profil = value;}
		}
		public Status Status
		{   get{return status;}
            set{status = value;}
		}
		public Sila GetStavSil()
		{   return stSily;
		}
		/// <summary>
		/// Host side of the dimension handshake: when it is true, ask for the value, set
		/// HodnotaKoty, then clear this flag before the placing Click.
		/// </summary>
		public bool NactiHodnotuKoty
		{   get{return nactiHodnotuKoty;}
			set{nactiHodnotuKoty = value;}
		}
		public float HodnotaKoty
        {   set{hodnotaKoty = value;}
		}
		public bool StartDock
		{   set{startDock = value;}
			get{return startDock;}
		}
		public Vec2D StartDockPoint
		{   set{startDockPoint = value;}
			get{return startDockPoint;}
		}
		public Curve GetCurve()
		{   return curve;
		}
		/// <summary>
		/// Setting the view plane repaints at once.
		/// </summary>
		public int Rovina
		{   get{return rovina;}
			set{rovina = value; Paint();}
		}
	}
}
