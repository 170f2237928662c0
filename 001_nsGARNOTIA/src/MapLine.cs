/*
 * Gives geometric access to a line primitive element. Its startpoint and endpoint children each
 * contain a position holding either x and y coordinates or an id naming an entity somewhere in the
 * same map. Reading Line turns both ends into coordinates, looking the entity up when an id is
 * present. Writing by Point replaces the id with x and y, and writing by entity node replaces x
 * and y with the id, so an end is stored in one form at a time. Size, Width, Height, Distance,
 * Contains, ToString and the equality operators rebuild the Line from the XML on each call, which
 * can rescan the map for linked ends. A default MapLine holds no node and reads as a zero line.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml;

namespace nsGARNOTIA
{
  internal struct MapLine
  {
    private XmlNode m_xmlNode;

    public MapLine(XmlNode xmlNode)
    {
      m_xmlNode = xmlNode;
      Debug.Assert(xmlNode == null || xmlNode.Name == "lineprimitive");
    }

    /// <summary>
    /// Two MapLine values are compared through the coordinates their ends resolve to, not through
    /// the element they wrap.
    /// </summary>
    public static bool operator ==(MapLine line1, MapLine line2)
    {
      return line1.Line == line2.Line;
    }

    public static bool operator !=(MapLine line1, MapLine line2)
    {
      return line1.Line != line2.Line;
    }

    public XmlNode XmlNode
    {
      get
      {
        return m_xmlNode;
      }

      set
      {
        Debug.Assert(value == null || value.Name == "lineprimitive");
        m_xmlNode = value;
      }
    }

    public Line Line
    {
      get
      {
        XmlNode xmlPointNode;
        // An end that cannot be resolved keeps 0 for the affected coordinate. This happens for a
        // missing startpoint or endpoint, a missing position, an id without a matching entity, or
        // an x or y that does not parse as an int.
        Line line = new Line(0,0,0,0);

        XmlNode xmlMapPrimNode = m_xmlNode;

        if (xmlMapPrimNode != null)
        {
          XmlNode[] xmlPointNodes = {xmlMapPrimNode["startpoint"], xmlMapPrimNode["endpoint"]};

          for (int i = 0; i < xmlPointNodes.Length; ++i)
          {
            if (xmlPointNodes[i] != null)
            {
              Point point = new Point(0, 0);
              xmlPointNode = xmlPointNodes[i]["position"];

              if (xmlPointNode != null)
              {
                XmlAttribute attributeID = xmlPointNode.Attributes["id"];

                if (attributeID != null)
                {
                  int id = 0;
                  // An id takes priority over any x and y on the same position. With id="3" the
                  // point comes from entity 3's own position element; when that entity is absent,
                  // the point stays (0,0) even if this position also carries coordinates.
                  XmlNode xmlEntityNode = (int.TryParse(attributeID.Value, out id)) ? LookupEntityNode(id) : null;
                  xmlPointNode = (xmlEntityNode != null) ? xmlEntityNode["position"] : null;
                }

                if (xmlPointNode != null)
                {
                  XmlAttribute attributeX = xmlPointNode.Attributes["x"];
                  XmlAttribute attributeY = xmlPointNode.Attributes["y"];

                  if (attributeX != null)
                  {
                    int value = 0;

                    if (int.TryParse(attributeX.Value, out value))
                      point.X = value;
                  }

                  if (attributeY != null)
                  {
                    int value = 0;

                    if (int.TryParse(attributeY.Value, out value))
                      point.Y = value;
                  }
                }

                if (0 == i) // 0th point is From point.
                  line.From = point;
                else // 1st point is To point.
                  line.To = point;
              }
            }
          }
        }

        return line;
      }

      set
      {
        // Both ends are written as coordinates, which removes any entity links they had.
        SetPoint(value.From, "startpoint");
        SetPoint(value.To, "endpoint");
      }
    }

    public Point From
    {
      get
      {
        return this.Line.From;
      }

      // Writes only the start point as coordinates; the end point keeps any entity link.
      set
      {
        SetPoint(value, "startpoint");
      }
    }

    public Point To
    {
      get
      {
        return this.Line.To;
      }

      set
      {
        SetPoint(value, "endpoint");
      }
    }
    
    public Size Size
    {
      get
      {
        return this.Line.Size;
      }
    }

    public int Width
    {
      get
      {
        return this.Line.Width;
      }
    }

    public int Height
    {
      get
      {
        return this.Line.Height;
      }
    }
    
    public double Distance
    {
      get
      {
        return this.Line.Distance;
      }
    }
    
    public bool Contains(Point point, int tolerance)
    {
      return this.Line.Contains(point, tolerance);
    }

    public override string ToString()
    {
      return this.Line.ToString();
    }

    /// <summary>
    /// Resolves the entity the start point is linked to, or null for an end stored as coordinates.
    /// Assigning an entity node turns the start point into a link to that entity.
    /// </summary>
    public XmlNode FromNode
    {
      get
      {
        return LookupEntityNode("startpoint");
      }

      set
      {
        SetPoint(value, "startpoint");
      }
    }

    public XmlNode ToNode
    {
      get
      {
        return LookupEntityNode("endpoint");
      }

      set
      {
        SetPoint(value, "endpoint");
      }
    }

    /// <summary>
    /// Three ParentNode steps up from the line primitive element reach the element whose "layer"
    /// children are searched. Each layer's mapentities child is scanned in document order, and the
    /// first entity whose id parses to the requested value is returned, whichever layer holds the
    /// line.
    /// </summary>
    private XmlNode LookupEntityNode(int id)
    {
      XmlNode xmlMapPrimNode = m_xmlNode;

      if (xmlMapPrimNode != null)
      {
        XmlNode xmlParentEntsNode = xmlMapPrimNode.ParentNode;
        
        if (xmlParentEntsNode != null)
        {
          XmlNode xmlParentLayerNode = xmlParentEntsNode.ParentNode;

          if (xmlParentLayerNode != null)
          {
            XmlNode xmlMapNode = xmlParentLayerNode.ParentNode;

            if (xmlMapNode != null)
            {
              foreach (XmlNode xmlMapLayerNode in xmlMapNode.ChildNodes)
              {
                if (xmlMapLayerNode.Name == "layer")
                {
                  XmlNode xmlMapEntsNode = xmlMapLayerNode["mapentities"];

                  if (xmlMapEntsNode != null)
                  {
                    foreach (XmlNode xmlNode in xmlMapEntsNode.ChildNodes)
                    {
                      if (MapDocument.IsEntityNode(xmlNode))
                      {
                        XmlAttribute xmlEntityAttribute = xmlNode.Attributes["id"];
                        int xmlEntityID = 0;

                        if (xmlEntityAttribute != null && int.TryParse(xmlEntityAttribute.Value, out xmlEntityID) && xmlEntityID == id)
                          return xmlNode;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Returns null unless the point's position carries a parsable id, so coordinate ends never
    /// resolve to an entity.
    /// </summary>
    private XmlNode LookupEntityNode(string xmlpointTag)
    {
      XmlNode xmlMapPrimNode = m_xmlNode;

      if (xmlMapPrimNode != null)
      {
        XmlNode xmlPointNode = xmlMapPrimNode[xmlpointTag];
        
        if (xmlPointNode != null)
        {
          XmlNode xmlPositionNode = xmlPointNode["position"];

          if (xmlPositionNode != null)
          {
            XmlAttribute xmlIdAttribute = xmlPositionNode.Attributes["id"];

            if (xmlIdAttribute != null)
            {
              int xmlEntityID = 0;

              if (int.TryParse(xmlIdAttribute.Value, out xmlEntityID))
                return LookupEntityNode(xmlEntityID);
            }
          }
        }
      }
        
      return null;
    }

    private void SetPoint(XmlNode xmlNode, string xmlpointTag)
    {
      // A target whose parent is not named mapentities, or whose id is missing or unparsable,
      // leaves the line untouched.
      if (m_xmlNode != null && xmlNode != null && xmlNode.ParentNode != null && xmlNode.ParentNode.Name == "mapentities")
      {
        XmlAttribute xmlIdAttribute = xmlNode.Attributes["id"];

        if (xmlIdAttribute != null)
        {
          int id = 0;

          if (int.TryParse(xmlIdAttribute.Value, out id))
          {
            XmlNode xmlPointNode = m_xmlNode[xmlpointTag];

            if (xmlPointNode != null)
            {
              XmlNode xmlPositionNode = xmlPointNode["position"];

              if (xmlPositionNode != null)
              {
                XmlAttribute xmlXAttribute = xmlPositionNode.Attributes["x"];
                XmlAttribute xmlYAttribute = xmlPositionNode.Attributes["y"];
                XmlAttribute xmlIDAttribute = xmlPositionNode.Attributes["id"];

                if (xmlXAttribute != null)
                  xmlPositionNode.Attributes.Remove(xmlXAttribute);

                if (xmlYAttribute != null)
                  xmlPositionNode.Attributes.Remove(xmlYAttribute);

                // Reuses the position's existing id attribute when present and otherwise creates
                // one. The position ends with a single id and no coordinates.
                if (null == xmlIDAttribute)
                {
                  xmlIDAttribute = m_xmlNode.OwnerDocument.CreateAttribute("id");
                  xmlPositionNode.Attributes.Append(xmlIDAttribute);
                }

                xmlIDAttribute.Value = id.ToString();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// The startpoint or endpoint and its position must already exist, since nothing here creates
    /// them. The id is removed first, then x and y are appended; Append replaces an existing
    /// attribute of the same name. Example: (5,9) leaves &lt;position x="5" y="9"/&gt;.
    /// </summary>
    private void SetPoint(Point point, string xmlpointTag)
    {
      XmlNode xmlMapPrimNode = m_xmlNode;

      if (xmlMapPrimNode != null)
      {
        XmlNode xmlPointNode = xmlMapPrimNode[xmlpointTag];

        if (xmlPointNode != null)
        {
          XmlNode xmlPositionNode = xmlPointNode["position"];

          if (xmlPositionNode != null)
          {
            XmlAttribute xmlIDAttribute = xmlPositionNode.Attributes["id"];
            
            if (xmlIDAttribute != null)
              xmlPositionNode.Attributes.Remove(xmlIDAttribute);

            XmlAttribute xmlXAttribute = m_xmlNode.OwnerDocument.CreateAttribute("x");
            xmlXAttribute.Value = point.X.ToString();
            xmlPositionNode.Attributes.Append(xmlXAttribute);
            XmlAttribute xmlYAttribute = m_xmlNode.OwnerDocument.CreateAttribute("y");
            xmlYAttribute.Value = point.Y.ToString();
            xmlPositionNode.Attributes.Append(xmlYAttribute);
          }
        }
      }
    }
  }
}
