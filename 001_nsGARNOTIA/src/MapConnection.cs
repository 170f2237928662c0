using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml;

namespace nsGARNOTIA
{
  /// <summary>
  /// Wraps a "connection" XML node. It uses the same endpoint layout and id-or-coordinates rules as
  /// MapLine, but with the Connection geometry type.
  /// </summary>
  internal struct MapConnection
  {
    private XmlNode m_xmlNode;

    public MapConnection(XmlNode xmlNode)
    {
      m_xmlNode = xmlNode;
      // A null node is allowed. Getters then return a zero connection and setters do nothing.
      Debug.Assert(xmlNode == null || xmlNode.Name == "connection");
    }

    /// <summary>
    /// Equality compares the resolved endpoints, not node identity.
    /// </summary>
    public static bool operator ==(MapConnection line1, MapConnection line2)
    {
      return line1.Connection == line2.Connection;
    }

    public static bool operator !=(MapConnection line1, MapConnection line2)
    {
      return line1.Connection != line2.Connection;
    }

    public XmlNode XmlNode
    {
      get
      {
        return m_xmlNode;
      }

      set
      {
        Debug.Assert(value == null || value.Name == "connection");
        m_xmlNode = value;
      }
    }

    /// <summary>
    /// Endpoints are read in the order startpoint then endpoint. An id attribute sends the read to
    /// the referenced entity's position. Unparsable or missing coordinates default to 0, and an
    /// unresolved id gives (0,0).
    /// </summary>
    public Line Connection
    {
      get
      {
        XmlNode xmlMapPntNode;
        Point tempFromPoint = new Point(0, 0);
        Point tempToPoint = new Point(0, 0);

        Line con = new Line(tempFromPoint, tempToPoint);

        XmlNode xmlMapTreeNode = m_xmlNode;

        if (xmlMapTreeNode != null)
        {
          XmlNode[] xmlMapPntNodes = { xmlMapTreeNode["startpoint"], xmlMapTreeNode["endpoint"] };

          for (int i = 0; i < xmlMapPntNodes.Length; ++i)
          {
            if (xmlMapPntNodes[i] != null)
            {
              Point point = new Point(0, 0);
              xmlMapPntNode = xmlMapPntNodes[i]["position"];

              if (xmlMapPntNode != null)
              {
                XmlAttribute xmlIDAttribute = xmlMapPntNode.Attributes["id"];

                if (xmlIDAttribute != null)
                {
                  int id = 0;
                  // Falls back to null when the id is not an integer or no entity has it, which
                  // leaves the point at (0,0).
                  XmlNode xmlEntityNode = (int.TryParse(xmlIDAttribute.Value, out id)) ? LookupEntityNode(id) : null;
                  xmlMapPntNode = (xmlEntityNode != null) ? xmlEntityNode["position"] : null;
                }

                if (xmlMapPntNode != null)
                {
                  XmlAttribute xmlXAttribute = xmlMapPntNode.Attributes["x"];
                  XmlAttribute xmlYAttribute = xmlMapPntNode.Attributes["y"];

                  if (xmlXAttribute != null)
                  {
                    int value = 0;

                    if (int.TryParse(xmlXAttribute.Value, out value))
                      point.X = value;
                  }

                  if (xmlYAttribute != null)
                  {
                    int value = 0;

                    if (int.TryParse(xmlYAttribute.Value, out value))
                      point.Y = value;
                  }
                }

                // Assignment happens only when the endpoint has a "position" child. Otherwise that
                // end keeps its initial (0,0).
                if (0 == i) // 0th point is From point.
                  con.From = point;
                else // 1st point is To point.
                  con.To = point;
              }
            }
          }
        }

        return con;
      }

      // Writes both ends as coordinates. Any entity links on the endpoints are lost.
      set
      {
        Point fromPoint = value.From;
        SetPoint(fromPoint, "startpoint");
        Point toPoint = value.To;
        SetPoint(toPoint, "endpoint");
      }
    }

    public Point From
    {
      get
      {
        return this.Connection.From;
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
        return this.Connection.To;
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
        return this.Connection.Size;
      }
    }

    public int Width
    {
      get
      {
        return this.Connection.Width;
      }
    }

    public int Height
    {
      get
      {
        return this.Connection.Height;
      }
    }
    
    public double Distance
    {
      get
      {
        return this.Connection.Distance;
      }
    }
    
    public bool Contains(Point point, int tolerance)
    {
      Line con= this.Connection;
      return con.Contains(point, tolerance);
    }

    public override string ToString()
    {
      Line con = this.Connection;
      return con.ToString();
    }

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
    /// Goes up three levels from the connection node and scans every "layer"/"mapentities" for the
    /// first entity with a matching integer id.
    /// </summary>
    private XmlNode LookupEntityNode(int id)
    {
      XmlNode xmlMapTreeNode = m_xmlNode;

      if (xmlMapTreeNode != null)
      {
        XmlNode xmlMapFlowNode = xmlMapTreeNode.ParentNode;
        
        if (xmlMapFlowNode != null)
        {
          XmlNode xmlMapInformNode = xmlMapFlowNode.ParentNode;

          if (xmlMapInformNode != null)
          {
            XmlNode xmlMapNode = xmlMapInformNode.ParentNode;

            if (xmlMapNode != null)
            {
              foreach (XmlNode xmlMapFlowNode2 in xmlMapNode.ChildNodes)
              {
                if (xmlMapFlowNode2.Name == "layer")
                {
                  XmlNode xmlMapEntsNode = xmlMapFlowNode2["mapentities"];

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
    /// Returns null when the endpoint stores coordinates or the id cannot be parsed or found.
    /// </summary>
    private XmlNode LookupEntityNode(string xmlpointTag)
    {
      XmlNode xmlMapTreeNode = m_xmlNode;

      if (xmlMapTreeNode != null)
      {
        XmlNode xmlMapFlowNode = xmlMapTreeNode[xmlpointTag];
        
        if (xmlMapFlowNode != null)
        {
          XmlNode xmlMapFlowPosNode = xmlMapFlowNode["position"];

          if (xmlMapFlowPosNode != null)
          {
            XmlAttribute xmlMapFlowAttribute = xmlMapFlowPosNode.Attributes["id"];

            if (xmlMapFlowAttribute != null)
            {
              int xmlMapFlowID = 0;

              if (int.TryParse(xmlMapFlowAttribute.Value, out xmlMapFlowID))
                return LookupEntityNode(xmlMapFlowID);
            }
          }
        }
      }
        
      return null;
    }

    /// <summary>
    /// Accepts only entities whose parent is "mapentities" and whose id parses. It removes x/y so
    /// the endpoint is defined by the id alone.
    /// </summary>
    private void SetPoint(XmlNode xmlNode, string xmlpointTag)
    {
      if (m_xmlNode != null && xmlNode != null && xmlNode.ParentNode != null && xmlNode.ParentNode.Name == "mapentities")
      {
        XmlAttribute xmlIdAttribute = xmlNode.Attributes["id"];

        if (xmlIdAttribute != null)
        {
          int id = 0;

          if (int.TryParse(xmlIdAttribute.Value, out id))
          {
            XmlNode xmlMapTreeNode = m_xmlNode[xmlpointTag];

            if (xmlMapTreeNode != null)
            {
              XmlNode xmlMapFlow1PosNode = xmlMapTreeNode["position"];

              if (xmlMapFlow1PosNode != null)
              {
                XmlAttribute xmlXAttribute = xmlMapFlow1PosNode.Attributes["x"];
                XmlAttribute xmlYAttribute = xmlMapFlow1PosNode.Attributes["y"];
                XmlAttribute xmlIDAttribute = xmlMapFlow1PosNode.Attributes["id"];

                if (xmlXAttribute != null)
                  xmlMapFlow1PosNode.Attributes.Remove(xmlXAttribute);

                if (xmlYAttribute != null)
                  xmlMapFlow1PosNode.Attributes.Remove(xmlYAttribute);

                if (null == xmlIDAttribute)
                {
                  xmlIDAttribute = m_xmlNode.OwnerDocument.CreateAttribute("id");
                  xmlMapFlow1PosNode.Attributes.Append(xmlIDAttribute);
                }

                xmlIDAttribute.Value = id.ToString();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Removes the id before adding x/y. Otherwise the getter would keep following the entity and
    /// ignore the new coordinates.
    /// </summary>
    private void SetPoint(Point point, string xmlpointTag)
    {
      XmlNode xmlMapTreeNode = m_xmlNode;

      if (xmlMapTreeNode != null)
      {
        XmlNode xmlMapFlowNode = xmlMapTreeNode[xmlpointTag];

        if (xmlMapFlowNode != null)
        {
          XmlNode xmlMapFlowPosNode = xmlMapFlowNode["position"];

          if (xmlMapFlowPosNode != null)
          {
            XmlAttribute xmlIDAttribute = xmlMapFlowPosNode.Attributes["id"];
            
            if (xmlIDAttribute != null)
              xmlMapFlowPosNode.Attributes.Remove(xmlIDAttribute);

            XmlAttribute xmlXAttribute = m_xmlNode.OwnerDocument.CreateAttribute("x");
            xmlXAttribute.Value = ((int)point.X).ToString();
            xmlMapFlowPosNode.Attributes.Append(xmlXAttribute);
            XmlAttribute xmlYAttribute = m_xmlNode.OwnerDocument.CreateAttribute("y");
            xmlYAttribute.Value = ((int)point.Y).ToString();
            xmlMapFlowPosNode.Attributes.Append(xmlYAttribute);
          }
        }
      }
    }
  }
}
