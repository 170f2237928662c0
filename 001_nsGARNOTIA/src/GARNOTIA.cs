/*
 * Defines two value types: one links an XML node and its document to a Windows Forms tree node
 * with an extra tag, or records a multi-selection kind with no single node; the other bundles a
 * log level, indent and unindent block flags, and two override flags. Both are structs, so
 * assigning one copies its fields.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Timers;

namespace nsGARNOTIA {
	#region StructDefines
	public struct XmlNodeTreeNodePair {
		public enum MultiSelectionType {
			MultiSelectionType_SingleEntity,
			MultiSelectionType_Devices,
			MultiSelectionType_Groups,
			MultiSelectionType_None,
		};
		MultiSelectionType m_multiSelectionType;
		XmlDocument m_xmlDoc;
		XmlNode m_xmlNode;
		TreeNode m_treeNode;
		Object m_tag;
		#region Constructors

		/// <summary>
		/// Multi-selection form: only the type and tag are set, so XmlDocument, Key and Value read
		/// back as null here.
		/// </summary>
		public XmlNodeTreeNodePair (MultiSelectionType type, Object tag) {
			m_multiSelectionType = type;
			m_xmlDoc = null;
			m_xmlNode = null;
			m_treeNode = null;
			m_tag = tag;
		}

		/// <summary>
		/// Always marks the pair as a single entity, whatever the caller intends.
		/// </summary>
		public XmlNodeTreeNodePair (XmlDocument xmlDoc, XmlNode key, TreeNode value, Object tag) {
			m_multiSelectionType = MultiSelectionType.MultiSelectionType_SingleEntity;
			m_xmlDoc = xmlDoc;
			m_xmlNode = key;
			m_treeNode = value;
			m_tag = tag;
		}
		#endregion Constructors
		#region properties
		public XmlDocument XmlDocument {
			get {
				return m_xmlDoc;
			}

			set {
				m_xmlDoc = value;
			}
		}
		public XmlNode Key {
			get {
				return m_xmlNode;
			}

			set {
				m_xmlNode = value;
			}
		}

		public TreeNode Value {
			get {
				return m_treeNode;
			}

			set {
				m_treeNode = value;
			}
		}

		public Object Tag {
			get {
				return m_tag;
			}

			set {
				m_tag = value;
			}
		}

		/// <summary>
		/// Setting Type leaves the document and node fields untouched, so the type can disagree
		/// with whether Key and Value are null.
		/// </summary>
		public MultiSelectionType Type {
			get {
				return m_multiSelectionType;
			}

			set {
				m_multiSelectionType = value;
			}
		}
		#endregion properties
	}

	/// <summary>
	/// Parameters for logging.
	/// levels:  0 Trace  1 Info  2 Warning  3 Error  4 Critical
	/// beginBlock - true: Indent after writing log
	/// endBlock - true: unindent before writing log
	/// </summary>
	public struct LogParams {
		/// <summary>
		/// Both overrides start false in every constructor and change only through SetOverride.
		/// </summary>
		bool m_logActiveOverride;
		bool m_logToDebuggerOverride;
		int m_level;  // 0 - trace  1 - info   2 - warning    3 - error  4 - critical
		bool m_beginBlock;
		bool m_endBlock;
		/// <summary>
		/// The U1 marshalling makes each bool one byte for interop callers.
		/// </summary>
		public LogParams (int level, [MarshalAs (UnmanagedType.U1)] bool beginBlock, [MarshalAs (UnmanagedType.U1)] bool endBlock) {
			m_logActiveOverride = false;
			m_logToDebuggerOverride = false;
			m_level = level;
			m_beginBlock = beginBlock;
			m_endBlock = endBlock;
		}
		/// <summary>
		/// This shorthand sets both block flags to true, so the entry indents and unindents at
		/// once.
		/// </summary>
		public LogParams (int level) {
			m_logActiveOverride = false;
			m_logToDebuggerOverride = false;
			m_level = level;
			m_beginBlock = true;
			m_endBlock = true;
		}

		public int Level {
			get {
				return m_level;
			}

			set {
				m_level = value;
			}
		}
		public bool BeginBlock {
			[return: MarshalAs (UnmanagedType.U1)]
			get {
				return m_beginBlock;
			}

			[param: MarshalAs (UnmanagedType.U1)]
			set {
				m_beginBlock = value;
			}
		}
		public bool EndBlock {
			[return: MarshalAs (UnmanagedType.U1)]
			get {
				return m_endBlock;
			}

			[param: MarshalAs (UnmanagedType.U1)]
			set {
				m_endBlock = value;
			}
		}
		public bool LogActiveOverride {
			[return: MarshalAs (UnmanagedType.U1)]
			get { return m_logActiveOverride; }
		}
		public bool LogToDebuggerOverride {
			[return: MarshalAs (UnmanagedType.U1)]
			get { return m_logToDebuggerOverride; }
		}
		/// <summary>
		/// On a struct copy, for example one returned from a property, this changes only the copy.
		/// </summary>
		public void SetOverride ([MarshalAs (UnmanagedType.U1)] bool logActiveOverride, [MarshalAs (UnmanagedType.U1)] bool logToDebuggerOverride) {
			m_logActiveOverride = logActiveOverride;
			m_logToDebuggerOverride = logToDebuggerOverride;
		}
		public void SetBlockValues ([MarshalAs (UnmanagedType.U1)] bool beginBlock, [MarshalAs (UnmanagedType.U1)] bool endBlock) {
			m_beginBlock = beginBlock;
			m_endBlock = endBlock;
		}
	}
	#endregion StructDefines

}
