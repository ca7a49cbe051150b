using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal sealed class NamedPointShape : ShapeBase
{
  internal FloatPoint[] points;
  private ResourceProvider resources;
  private string name;
  private string subtype;
  private string label;

  /// <summary>
  /// With this constructor, points stays null until it is assigned.
  /// </summary>
  internal NamedPointShape(string name) => this.name = name;

  internal NamedPointShape(string name, FloatPoint[] points)
  {
    this.name = name;
    this.points = points;
  }
}
