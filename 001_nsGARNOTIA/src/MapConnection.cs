/*
 * Reads and writes the two ends of a connection element. Each of its startpoint and endpoint
 * children holds a position element, which carries either literal x and y coordinates or an id
 * linking to an entity elsewhere in the same map. Getting Connection resolves both ends to a Line,
 * following an id to the entity's own position, and Size, Width, Height, Distance, Contains,
 * ToString and the equality operators rebuild that Line from the XML on every call. Setting an end
 * by coordinates drops its id, and setting it by entity node drops x and y. A default instance has
 * a null node and reads as a zero line.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml;

namespace nsGARNOTIA
{
  internal struct MapConnection
  {
    private XmlNode m_xmlNode;

    public MapConnection(XmlNode xmlNode)
    {
      m_xmlNode = xmlNode;
      Debug.Assert(xmlNode == null || xmlNode.Name == "connection");
    }

    /// <summary>
    /// Two connections are compared through the Lines their ends resolve to, not by which element
    /// they wrap.
    /// </summary>
    public static bool operator ==(MapConnection connection1, MapConnection connection2)
    {
      return connection1.Connection == connection2.Connection;
    }

    public static bool operator !=(MapConnection connection1, MapConnection connection2)
    {
      return connection1.Connection != connection2.Connection;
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

    public Line Connection
    {
      get
      {
        XmlNode xmlPointNode;
        // An end that cannot be read keeps 0 for the affected coordinate. This happens for a
        // missing startpoint or endpoint, a missing position, an id that matches no entity, or an
        // x or y that fails to parse.
        Line con = new Line(new Point(0, 0), new Point(0, 0));

        XmlNode xmlConnectionNode = m_xmlNode;

        if (xmlConnectionNode != null)
        {
          XmlNode[] xmlPointNodes = { xmlConnectionNode["startpoint"], xmlConnectionNode["endpoint"] };

          for (int i = 0; i < xmlPointNodes.Length; ++i)
          {
            if (xmlPointNodes[i] != null)
            {
              Point point = new Point(0, 0);
              xmlPointNode = xmlPointNodes[i]["position"];

              if (xmlPointNode != null)
              {
                XmlAttribute xmlIDAttribute = xmlPointNode.Attributes["id"];

                if (xmlIDAttribute != null)
                {
                  int id = 0;
                  // Example: <position id="7"/> finds the entity whose id is 7 and reads its own
                  // <position x="40" y="15"/>, giving the point (40,15). An unparsable id, or no
                  // match, sets xmlPointNode to null, so the point stays (0,0) even if this
                  // position also has x and y.
                  XmlNode xmlEntityNode = (int.TryParse(xmlIDAttribute.Value, out id)) ? LookupEntityNode(id) : null;
                  xmlPointNode = (xmlEntityNode != null) ? xmlEntityNode["position"] : null;
                }

                if (xmlPointNode != null)
                {
                  XmlAttribute xmlXAttribute = xmlPointNode.Attributes["x"];
                  XmlAttribute xmlYAttribute = xmlPointNode.Attributes["y"];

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

      set
      {
        // Both ends are written as plain coordinates, so any entity links they held are replaced.
        SetPoint(value.From, "startpoint");
        SetPoint(value.To, "endpoint");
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
      return this.Connection.Contains(point, tolerance);
    }

    public override string ToString()
    {
      return this.Connection.ToString();
    }

    /// <summary>
    /// Returns the entity the start point links to, or null when the start point holds coordinates
    /// or its id matches nothing. Assigning an entity node turns the start point into a link to it.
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
    /// Climbs three parent levels from the connection element and scans every "layer" child found
    /// there, not only the connection's own layer. In each layer's mapentities child, the first
    /// entity in document order whose id parses to the wanted value wins. A missing ancestor gives
    /// null.
    /// </summary>
    private XmlNode LookupEntityNode(int id)
    {
      XmlNode xmlConnectionNode = m_xmlNode;

      if (xmlConnectionNode != null)
      {
        XmlNode xmlParentEntsNode = xmlConnectionNode.ParentNode;
        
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
    /// Follows the tag, then position, then its id attribute. It returns null when the point is
    /// stored as coordinates, because there is no id to resolve.
    /// </summary>
    private XmlNode LookupEntityNode(string xmlpointTag)
    {
      XmlNode xmlConnectionNode = m_xmlNode;

      if (xmlConnectionNode != null)
      {
        XmlNode xmlPointNode = xmlConnectionNode[xmlpointTag];
        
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
      // Only an element whose parent is named mapentities is accepted as a link target. Anything
      // else, or a target with no parsable id, leaves the connection unchanged.
      if (m_xmlNode != null && xmlNode != null && xmlNode.ParentNode != null && xmlNode.ParentNode.Name == "mapentities")
      {
        XmlAttribute xmlIdAttribute = xmlNode.Attributes["id"];

        if (xmlIdAttribute != null)
        {
          int id = 0;

          if (int.TryParse(xmlIdAttribute.Value, out id))
          {
            // The startpoint or endpoint and its position must already exist; this method only
            // rewrites attributes and never creates those elements.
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

                if (null == xmlIDAttribute)
                {
                  xmlIDAttribute = m_xmlNode.OwnerDocument.CreateAttribute("id");
                  xmlPositionNode.Attributes.Append(xmlIDAttribute);
                }

                // Example: linking to an entity whose id is "12" removes x and y and leaves
                // <position id="12"/>.
                xmlIDAttribute.Value = id.ToString();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Removes any id link, then writes x and y. XmlAttributeCollection.Append replaces an existing
    /// attribute of the same name, so old coordinates are overwritten rather than duplicated.
    /// Example: (30,4) gives &lt;position x="30" y="4"/&gt;.
    /// </summary>
    private void SetPoint(Point point, string xmlpointTag)
    {
      XmlNode xmlConnectionNode = m_xmlNode;

      if (xmlConnectionNode != null)
      {
        XmlNode xmlPointNode = xmlConnectionNode[xmlpointTag];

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
