/*
 * Wraps one XML node so it can sit in a list box: the list shows the text from ToString, which
 * turns the node's id attribute into an entity display name through the running application, and
 * two items are equal when they hold the same node instance.
 */
using System;
using System.Xml;

namespace nsGARNOTIA
{
  internal class ListboxXmlItemObject
  {
    /// <summary>
    /// Can be null, from the parameterless constructor or the setter; the getters then fall back to
    /// an empty tag, an id of 0 or the not-found text.
    /// </summary>
    private System.Xml.XmlNode m_xmlNode;

    public ListboxXmlItemObject(XmlNode xmlNode)
    {
      m_xmlNode = xmlNode;
    }

    public ListboxXmlItemObject()
    {
      m_xmlNode = null;
    }

    public XmlNode XmlNode
    {
      get
      {
        return m_xmlNode;
      }

      set
      {
        m_xmlNode = value;
      }
    }

    public string XmlTag
    {
      get
      {
        string defaultValue = String.Empty;
        XmlNode node = m_xmlNode;

        if (node != null)
          return node.Name;

        return defaultValue;
      }
    }

    /// <summary>
    /// Returns 0 when there is no node, no "id" attribute, or a value that int.TryParse rejects,
    /// such as "12a". A real id of 0 cannot be told apart from these cases.
    /// </summary>
    public int ID
    {
      get
      {
        XmlNode node = m_xmlNode;

        if (node != null)
        {
          XmlAttribute xmlAttributeID = node.Attributes["id"];

          if (xmlAttributeID != null)
          {
            int value = 0;

            if (int.TryParse(xmlAttributeID.Value, out value))
              return value;
          }
        }

        return 0;
      }
    }

    /// <summary>
    /// Shows the entity's display name: the internal id finds the entity, whose "inmid" is then
    /// looked up by tag. Any failed step, a missing node among them, shows "&lt;NOT FOUND&gt;".
    /// </summary>
    public string Name
    {
      get
      {
        MapApplication mapApp = Module1.FindApplication();
        MapDocument doc = (m_xmlNode != null) ? mapApp.GetDocumentFromXmlDocument(m_xmlNode.OwnerDocument) : null;

        if (doc != null)
        {
          int id = this.ID;

          XmlNode entityNode = doc.FindEntityByInternalID(id);

          if (entityNode != null)
          {
            XmlAttribute inmidAttribute = entityNode.Attributes["inmid"];
            
            if (inmidAttribute != null)
            {
              int inmid = 0;
              
              if (int.TryParse(inmidAttribute.Value, out inmid))
              {
                // The lookup key is the entity's element name together with the parsed inmid
                // value.
                MapEntityListItem mapEntityListItem = mapApp.GetEntityFromID(entityNode.Name, inmid);

                if (mapEntityListItem != null)
                  return mapEntityListItem.EntityName;
              }
            }
          }
        }

        return "<NOT FOUND>";
      }
    }

    public override string ToString()
    {
      return this.Name;
    }

    public override bool Equals(object obj)
    {
      // Return true for the fastest comparison
      if (obj == this)
        return true;

      ListboxXmlItemObject listXmlItemObject = obj as ListboxXmlItemObject;

      // Compares node references, not node content. Two items built from equal but separate nodes
      // therefore differ, while two items with null nodes are equal.
      return listXmlItemObject != null && m_xmlNode == listXmlItemObject.m_xmlNode;
    }
  }
}
