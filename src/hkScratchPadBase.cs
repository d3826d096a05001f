/*
 * Base of the scratch pads: keeps the nodes selected in the program, of the type the pad shows,
 * calls the pad back when they change and passes it the program's messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanroRen
{
	public delegate void Callback();

	//----------------------------------------------------------------------------
	// hkNodeRef
	//----------------------------------------------------------------------------
	public class hkNodeRef
	{
		public List<object> m_nodes = new List<object>();

		public object QuickDeref(int i) { return i < m_nodes.Count ? m_nodes[i] : null; }
	}

	//----------------------------------------------------------------------------
	// hkScratchPadBase
	//----------------------------------------------------------------------------
	public class hkScratchPadBase : UserControl
	{
		protected bool m_initializing;
		protected hkNodeRef m_nodeRef = new hkNodeRef();

		Type m_nodeType;
		Callback m_selectionChanged;
		Callback m_redraw;
		bool m_multiSelect;

		public void Init(Type nodeType, hkScratchPadBar bar, Callback selectionChanged, Callback redraw)
		{
			m_nodeType = nodeType;
			m_selectionChanged = selectionChanged;
			m_redraw = redraw;
			hkMessagePump.Receivers += OnRefMessage;
		}

		public void EnableMultiSelect(bool multiSelect, bool unused1, bool unused2) { m_multiSelect = multiSelect; }

		public bool IsMultipleSelection() { return m_nodeRef.m_nodes.Count > 1; }

		public List<T> GetNodes<T>() { return m_nodeRef.m_nodes.OfType<T>().ToList(); }

		// Messages the base does not handle are left to the derived pad
		public virtual object OnRefMessage(object sender, hkRefMessage msg) { return null; }

		// The program's selection; nodes of other types are dropped, and an empty selection is ignored
		public void SetSelection(IEnumerable<object> nodes)
		{
			List<object> kept = nodes.Where(n => m_nodeType.IsInstanceOfType(n)).Take(m_multiSelect ? int.MaxValue : 1).ToList();
			if (kept.Count == 0) { return; }
			if (kept.SequenceEqual(m_nodeRef.m_nodes)) { m_redraw(); return; }
			m_nodeRef.m_nodes = kept;
			m_selectionChanged();
		}

		protected override void Dispose(bool disposing)
		{
			hkMessagePump.Receivers -= OnRefMessage;
			base.Dispose(disposing);
		}
	}
}
