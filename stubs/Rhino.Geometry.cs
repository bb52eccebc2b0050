// Plain stand-in for RhinoCommon's value types (Rhino.Geometry): points, vectors, intervals, planes,
// boxes and transforms, with RhinoCommon's names and signatures for what the plug-in calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Rhino
{
  public static class RhinoMath
  {
    public const double ZeroTolerance = 1.0e-12;
    public const double SqrtEpsilon = 1.490116119385e-8;
    public const double UnsetValue = -1.23432101234321e+308;
    public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
  }
}

namespace Rhino.Geometry
{
  public partial struct Point3d
  {
    public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
    public static Point3d Origin => new Point3d(0, 0, 0);
    public static Point3d Unset => new Point3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    /// <summary>
    /// Only X is compared with the unset value here, so a point whose Y or Z alone is unset still
    /// counts as valid, while RhinoCommon requires every coordinate to be a valid number.
    /// </summary>
    public bool IsValid => X != RhinoMath.UnsetValue && !double.IsNaN(X + Y + Z);
    public double DistanceTo(Point3d other) => (this - other).Length;
    public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
    public static Point3d operator -(Point3d a, Vector3d v) => new Point3d(a.X - v.X, a.Y - v.Y, a.Z - v.Z);
    public static Point3d operator +(Point3d a, Point3d b) => new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Point3d operator *(Point3d a, double t) => new Point3d(a.X * t, a.Y * t, a.Z * t);
    public static Point3d operator *(double t, Point3d a) => a * t;
    public static Point3d operator /(Point3d a, double t) => new Point3d(a.X / t, a.Y / t, a.Z / t);
    public static implicit operator Vector3d(Point3d p) => new Vector3d(p.X, p.Y, p.Z);
    public bool EpsilonEquals(Point3d other, double epsilon) => DistanceTo(other) <= epsilon;
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0:0.###},{1:0.###},{2:0.###}", X, Y, Z);
  }

  public partial struct Vector3d
  {
    public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public Vector3d(Point3d p) : this(p.X, p.Y, p.Z) { }
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
    public static Vector3d XAxis => new Vector3d(1, 0, 0);
    public static Vector3d YAxis => new Vector3d(0, 1, 0);
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);
    public static Vector3d Zero => new Vector3d(0, 0, 0);
    public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
    /// <summary>
    /// Lengths up to ZeroTolerance count as zero here, while RhinoCommon's IsZero holds only when
    /// all three components are exactly 0.
    /// </summary>
    public bool IsZero => Length <= RhinoMath.ZeroTolerance;
    /// <summary>
    /// Only NaN is rejected here, while RhinoCommon also rejects components equal to the unset
    /// value.
    /// </summary>
    public bool IsValid => !double.IsNaN(X + Y + Z);
    public bool Unitize()
    {
      double length = Length;
      if (length <= RhinoMath.ZeroTolerance) return false;
      X /= length; Y /= length; Z /= length;
      return true;
    }
    public bool Reverse() { X = -X; Y = -Y; Z = -Z; return true; }
    public static Vector3d CrossProduct(Vector3d a, Vector3d b) => new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    public static double Multiply(Vector3d a, Vector3d b) => a * b;
    /// <summary>
    /// A vector that can't be unitized is left as it is, so a zero vector gives a right angle here,
    /// while RhinoCommon returns the unset value.
    /// </summary>
    public static double VectorAngle(Vector3d a, Vector3d b)
    {
      a.Unitize(); b.Unitize();
      return Math.Acos(Math.Max(-1.0, Math.Min(1.0, a * b)));
    }
    /// <summary>1 parallel, -1 anti-parallel, 0 neither, within the angle tolerance in radians.</summary>
    public int IsParallelTo(Vector3d other, double angleTolerance)
    {
      double angle = VectorAngle(this, other);
      return angle <= angleTolerance ? 1 : angle >= Math.PI - angleTolerance ? -1 : 0;
    }
    public int IsParallelTo(Vector3d other) => IsParallelTo(other, RhinoMath.ToRadians(1.0));
    public bool PerpendicularTo(Vector3d other)
    {
      var axis = Math.Abs(other.X) < 0.9 ? XAxis : YAxis;
      this = CrossProduct(other, axis);
      return Unitize();
    }
    public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
    public static Vector3d operator *(Vector3d a, double t) => new Vector3d(a.X * t, a.Y * t, a.Z * t);
    public static Vector3d operator *(double t, Vector3d a) => a * t;
    public static Vector3d operator /(Vector3d a, double t) => new Vector3d(a.X / t, a.Y / t, a.Z / t);
    public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    public static explicit operator Point3d(Vector3d v) => new Point3d(v.X, v.Y, v.Z);
    public override string ToString() => ((Point3d)this).ToString();
  }

  public partial struct Interval
  {
    public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
    public double T0 { get; set; }
    public double T1 { get; set; }
    public double Min => Math.Min(T0, T1);
    public double Max => Math.Max(T0, T1);
    public double Length => T1 - T0;
    public double Mid => 0.5 * (T0 + T1);
    public bool IsIncreasing => T1 > T0;
    public double ParameterAt(double normalized) => T0 + normalized * (T1 - T0);
    public double NormalizedParameterAt(double t) => Length == 0 ? 0 : (t - T0) / (T1 - T0);
    public bool IncludesParameter(double t) => t >= Min && t <= Max;
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0:0.###} To {1:0.###}", T0, T1);
  }

  public partial struct Plane
  {
    public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
    {
      xDirection.Unitize();
      var z = Vector3d.CrossProduct(xDirection, yDirection); z.Unitize();
      var y = Vector3d.CrossProduct(z, xDirection); y.Unitize();
      Origin = origin; XAxis = xDirection; YAxis = y; ZAxis = z;
    }
    public Plane(Point3d origin, Vector3d normal)
    {
      normal.Unitize();
      var x = Math.Abs(normal.Z) > 0.9 ? Vector3d.CrossProduct(Vector3d.YAxis, normal) : Vector3d.CrossProduct(Vector3d.ZAxis, normal);
      x.Unitize();
      Origin = origin; ZAxis = normal; XAxis = x;
      YAxis = Vector3d.CrossProduct(normal, x);
    }
    public Plane(Point3d origin, Point3d xPoint, Point3d yPoint) : this(origin, xPoint - origin, yPoint - origin) { }
    public Point3d Origin { get; set; }
    public Vector3d XAxis { get; set; }
    public Vector3d YAxis { get; set; }
    public Vector3d ZAxis { get; set; }
    public Vector3d Normal => ZAxis;
    public static Plane WorldXY => new Plane { Origin = Point3d.Origin, XAxis = Vector3d.XAxis, YAxis = Vector3d.YAxis, ZAxis = Vector3d.ZAxis };
    public bool IsValid => ZAxis.Length > 0.5 && !double.IsNaN(ZAxis.X + XAxis.X + YAxis.X + Origin.X);
    public Point3d PointAt(double u, double v) => Origin + XAxis * u + YAxis * v;
    public Point3d PointAt(double u, double v, double w) => Origin + XAxis * u + YAxis * v + ZAxis * w;
    public bool ClosestParameter(Point3d p, out double u, out double v)
    {
      var d = p - Origin; u = d * XAxis; v = d * YAxis;
      return true;
    }
    public Point3d ClosestPoint(Point3d p) { ClosestParameter(p, out double u, out double v); return PointAt(u, v); }
    public bool RemapToPlaneSpace(Point3d p, out Point3d mapped)
    {
      var d = p - Origin; mapped = new Point3d(d * XAxis, d * YAxis, d * ZAxis);
      return true;
    }
    public double DistanceTo(Point3d p) => (p - Origin) * ZAxis;
    public bool Flip() { var x = XAxis; XAxis = YAxis; YAxis = x; ZAxis = -ZAxis; return true; }
    public bool Rotate(double angle, Vector3d axis) => Transform(Geometry.Transform.Rotation(angle, axis, Origin));
    public bool Rotate(double angle, Vector3d axis, Point3d center) => Transform(Geometry.Transform.Rotation(angle, axis, center));
    public bool Translate(Vector3d delta) { Origin += delta; return true; }
    public bool Transform(Transform xform)
    {
      var o = xform * Origin;
      XAxis = xform * (Origin + XAxis) - o; YAxis = xform * (Origin + YAxis) - o; ZAxis = xform * (Origin + ZAxis) - o;
      Origin = o;
      var x = XAxis; x.Unitize(); XAxis = x;
      var y = YAxis; y.Unitize(); YAxis = y;
      var z = ZAxis; z.Unitize(); ZAxis = z;
      return true;
    }
    public override string ToString() => "O(" + Origin + ") Z(" + ZAxis + ")";
  }

  public partial struct BoundingBox
  {
    public BoundingBox(Point3d min, Point3d max) { Min = min; Max = max; }
    public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
      : this(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ)) { }
    public BoundingBox(IEnumerable<Point3d> points)
    {
      this = Empty;
      foreach (var p in points) Union(p);
    }
    public Point3d Min { get; set; }
    public Point3d Max { get; set; }
    public static BoundingBox Empty => new BoundingBox(new Point3d(1, 0, 0), new Point3d(-1, 0, 0));
    /// <summary>
    /// Unset is the same box as Empty here, while RhinoCommon's Unset box has unset points for Min
    /// and Max.
    /// </summary>
    public static BoundingBox Unset => Empty;
    public bool IsValid => Min.X <= Max.X && Min.Y <= Max.Y && Min.Z <= Max.Z;
    public Point3d Center => (Min + Max) * 0.5;
    public Vector3d Diagonal => Max - Min;
    public void Union(Point3d p)
    {
      if (!IsValid) { Min = p; Max = p; return; }
      Min = new Point3d(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
      Max = new Point3d(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
    }
    public void Union(BoundingBox other)
    {
      if (!other.IsValid) return;
      Union(other.Min); Union(other.Max);
    }
    public static BoundingBox Union(BoundingBox a, BoundingBox b) { a.Union(b); return a; }
    public bool Contains(Point3d p) => IsValid && p.X >= Min.X && p.Y >= Min.Y && p.Z >= Min.Z && p.X <= Max.X && p.Y <= Max.Y && p.Z <= Max.Z;
    public Point3d[] GetCorners()
    {
      var a = Min; var b = Max;
      return new[] { new Point3d(a.X, a.Y, a.Z), new Point3d(b.X, a.Y, a.Z), new Point3d(b.X, b.Y, a.Z), new Point3d(a.X, b.Y, a.Z),
                     new Point3d(a.X, a.Y, b.Z), new Point3d(b.X, a.Y, b.Z), new Point3d(b.X, b.Y, b.Z), new Point3d(a.X, b.Y, b.Z) };
    }
    public bool Transform(Transform xform)
    {
      this = new BoundingBox(GetCorners().Select(c => xform * c));
      return true;
    }
    public override string ToString() => IsValid ? Min + " .. " + Max : "empty";
  }

  /// <summary>A box in a plane: its corners are the plane's points over the three intervals.</summary>
  public partial struct Box
  {
    public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize) { Plane = basePlane; X = xSize; Y = ySize; Z = zSize; }
    public Box(BoundingBox bbox) : this(Plane.WorldXY, new Interval(bbox.Min.X, bbox.Max.X), new Interval(bbox.Min.Y, bbox.Max.Y), new Interval(bbox.Min.Z, bbox.Max.Z)) { }
    public Plane Plane { get; set; }
    public Interval X { get; set; }
    public Interval Y { get; set; }
    public Interval Z { get; set; }
    public bool IsValid => Plane.IsValid && X.Length >= 0 && Y.Length >= 0 && Z.Length >= 0;
    public Point3d Center => Plane.PointAt(X.Mid, Y.Mid, Z.Mid);
    public Point3d[] GetCorners()
    {
      var p = Plane; var x = X; var y = Y; var z = Z;
      return new[] { p.PointAt(x.T0, y.T0, z.T0), p.PointAt(x.T1, y.T0, z.T0), p.PointAt(x.T1, y.T1, z.T0), p.PointAt(x.T0, y.T1, z.T0),
                     p.PointAt(x.T0, y.T0, z.T1), p.PointAt(x.T1, y.T0, z.T1), p.PointAt(x.T1, y.T1, z.T1), p.PointAt(x.T0, y.T1, z.T1) };
    }
    public BoundingBox BoundingBox => new BoundingBox(GetCorners());
    public Brep ToBrep() => Brep.CreateFromBox(this);
    public override string ToString() => "Box " + BoundingBox;
  }

  public partial struct Rectangle3d
  {
    public Rectangle3d(Plane plane, double width, double height) : this(plane, new Interval(0, width), new Interval(0, height)) { }
    public Rectangle3d(Plane plane, Interval width, Interval height) { Plane = plane; X = width; Y = height; }
    public Plane Plane { get; set; }
    public Interval X { get; set; }
    public Interval Y { get; set; }
    public double Width => Math.Abs(X.Length);
    public double Height => Math.Abs(Y.Length);
    public double Area => Width * Height;
    public Point3d Center => Plane.PointAt(X.Mid, Y.Mid);
    public Point3d Corner(int index)
    {
      switch (index)
      {
        case 0: return Plane.PointAt(X.T0, Y.T0);
        case 1: return Plane.PointAt(X.T1, Y.T0);
        case 2: return Plane.PointAt(X.T1, Y.T1);
        default: return Plane.PointAt(X.T0, Y.T1);
      }
    }
    public Polyline ToPolyline() => new Polyline(new[] { Corner(0), Corner(1), Corner(2), Corner(3), Corner(0) });
    /// <summary>
    /// Returns a PolylineCurve here, while RhinoCommon's Rectangle3d.ToNurbsCurve returns a
    /// NurbsCurve.
    /// </summary>
    public PolylineCurve ToNurbsCurve() => new PolylineCurve(ToPolyline());
    public BoundingBox BoundingBox => new BoundingBox(new[] { Corner(0), Corner(1), Corner(2), Corner(3) });
    public override string ToString() => "Rectangle " + Width.ToString("0.###", CultureInfo.InvariantCulture) + "x" + Height.ToString("0.###", CultureInfo.InvariantCulture) + " at " + Center;
  }

  public partial struct Line
  {
    public Line(Point3d from, Point3d to) { From = from; To = to; }
    public Point3d From { get; set; }
    public Point3d To { get; set; }
    public double Length => From.DistanceTo(To);
    public Vector3d Direction => To - From;
    public Point3d PointAt(double t) => From + (To - From) * t;
    /// <summary>
    /// Returns a LineCurve here, while RhinoCommon's Line.ToNurbsCurve returns a NurbsCurve.
    /// </summary>
    public LineCurve ToNurbsCurve() => new LineCurve(this);
  }

  /// <summary>A 4x4 affine transform, applied to points as column vectors; never changed once made.</summary>
  public partial struct Transform
  {
    readonly double[,] m_m;
    Transform(double[,] m) { m_m = m; }
    /// <summary>
    /// A transform with no matrix, such as default(Transform), reads as the identity here, while a
    /// default RhinoCommon Transform is all zeros; cells are also read-only here, while
    /// RhinoCommon's indexer can set them.
    /// </summary>
    public double this[int row, int column] => m_m == null ? (row == column ? 1 : 0) : m_m[row, column];
    public static Transform Identity => new Transform();
    static Transform Make(Func<int, int, double> cell)
    {
      var m = new double[4, 4];
      for (int i = 0; i < 4; i++)
        for (int j = 0; j < 4; j++) m[i, j] = cell(i, j);
      return new Transform(m);
    }
    public static Transform Translation(Vector3d motion)
    {
      double[] d = { motion.X, motion.Y, motion.Z };
      return Make((i, j) => i == j ? 1 : j == 3 && i < 3 ? d[i] : 0);
    }
    public static Transform Translation(double dx, double dy, double dz) => Translation(new Vector3d(dx, dy, dz));
    /// <summary>Rotation by angle (radians) about an axis through center, right-handed.</summary>
    public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
    {
      var a = rotationAxis; a.Unitize();
      double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians), k = 1 - c;
      var r = new double[,] {
        { c + a.X * a.X * k, a.X * a.Y * k - a.Z * s, a.X * a.Z * k + a.Y * s, 0 },
        { a.Y * a.X * k + a.Z * s, c + a.Y * a.Y * k, a.Y * a.Z * k - a.X * s, 0 },
        { a.Z * a.X * k - a.Y * s, a.Z * a.Y * k + a.X * s, c + a.Z * a.Z * k, 0 },
        { 0, 0, 0, 1 } };
      return Translation(new Vector3d(rotationCenter)) * new Transform(r) * Translation(-new Vector3d(rotationCenter));
    }
    public static Transform Scale(Point3d anchor, double factor)
    {
      var plane = Plane.WorldXY; plane.Origin = anchor;
      return Scale(plane, factor, factor, factor);
    }
    public static Transform Scale(Plane plane, double xScaleFactor, double yScaleFactor, double zScaleFactor)
    {
      double[] f = { xScaleFactor, yScaleFactor, zScaleFactor, 1 };
      return PlaneToPlane(Plane.WorldXY, plane) * Make((i, j) => i == j ? f[i] : 0) * PlaneToPlane(plane, Plane.WorldXY);
    }
    /// <summary>Maps plane0's frame onto plane1's frame.</summary>
    public static Transform PlaneToPlane(Plane plane0, Plane plane1)
    {
      Vector3d[] a0 = { plane0.XAxis, plane0.YAxis, plane0.ZAxis }, a1 = { plane1.XAxis, plane1.YAxis, plane1.ZAxis };
      Func<Vector3d, int, double> at = (v, i) => i == 0 ? v.X : i == 1 ? v.Y : v.Z;
      var fromWorld = Make((i, j) => i < 3 && j < 3 ? at(a0[i], j) : i == j ? 1 : 0);
      var toWorld = Make((i, j) => i < 3 && j < 3 ? at(a1[j], i) : i == j ? 1 : 0);
      return Translation(new Vector3d(plane1.Origin)) * toWorld * fromWorld * Translation(-new Vector3d(plane0.Origin));
    }
    public static Transform operator *(Transform a, Transform b)
    {
      return Make((i, j) => a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j] + a[i, 3] * b[3, j]);
    }
    public static Point3d operator *(Transform t, Point3d p)
    {
      double w = t[3, 0] * p.X + t[3, 1] * p.Y + t[3, 2] * p.Z + t[3, 3];
      return new Point3d((t[0, 0] * p.X + t[0, 1] * p.Y + t[0, 2] * p.Z + t[0, 3]) / w,
                         (t[1, 0] * p.X + t[1, 1] * p.Y + t[1, 2] * p.Z + t[1, 3]) / w,
                         (t[2, 0] * p.X + t[2, 1] * p.Y + t[2, 2] * p.Z + t[2, 3]) / w);
    }
  }
}
