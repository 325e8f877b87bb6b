/*
 * Links one bindable field to one element of the generated website. Every public constructor
 * forwards to a private one that stores the element's type, tag, optional caption and format, and
 * its creation and parent details. That constructor subscribes to ValueChanged and writes the
 * current value at once. Every later change rewrites the element through
 * TemplateDataChanged.UpdateWebSite. Dispose unsubscribes; until then, the field keeps this object
 * reachable and updating.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Writes one bound value to one page element, now and whenever the value changes.
	/// </summary>
	public class BindableElement<T> : IDisposable
	{
		private ElementType _etype;
		private string _htmlTag;
		private string _caption;
		private IBindableField<T> _bindableField;
		private FormatHtml<T> _formatHtml;
		private bool _createElement;
		private string _parentArea;
		private DataType _dataType;
		private ElementType _parentType;
		private string _parentId;
		private TemplateDataChanged _updateWeb;

		/// <summary>
		/// The public overloads differ only in which optional details they set. The rest default to
		/// null, false, DataType.Text and ElementType.None.
		/// </summary>
		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField)
			: this(etype, tag, null, bindField, null, false, null, DataType.Text, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField, FormatHtml<T> formatHtml)
			: this(etype, tag, null, bindField, formatHtml, false, null, DataType.Text, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField, bool createElement, string parentArea)
			: this(etype, tag, null, bindField, null, createElement, parentArea, DataType.Text, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, string caption, IBindableField<T> bindField, FormatHtml<T> formatHtml)
			: this(etype, tag, caption, bindField, formatHtml, false, null, DataType.Text, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField, bool createElement, string parentArea, DataType dataType)
			: this(etype, tag, null, bindField, null, createElement, parentArea, dataType, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField, FormatHtml<T> formatHtml, bool createElement, string parentArea, DataType dataType)
			: this(etype, tag, null, bindField, formatHtml, createElement, parentArea, dataType, ElementType.None, null)
		{
		}

		public BindableElement(ElementType etype, string tag, IBindableField<T> bindField, FormatHtml<T> formatHtml, bool createElement, string parentArea, ElementType parentType, string parentId)
			: this(etype, tag, null, bindField, formatHtml, createElement, parentArea, DataType.Text, parentType, parentId)
		{
		}

		private BindableElement(ElementType etype, string tag, string caption, IBindableField<T> bindField, FormatHtml<T> formatHtml, bool createElement, string parentArea, DataType dataType, ElementType parentType, string parentId)
		{
			_etype = etype;
			_htmlTag = tag;
			_caption = caption;
			_bindableField = bindField;
			_formatHtml = formatHtml;
			_createElement = createElement;
			_parentArea = parentArea;
			_dataType = dataType;
			_parentType = parentType;
			_parentId = parentId;

			// With no field there is nothing to watch: no handler is attached, no updater is
			// fetched and nothing is written.
			if (bindField == null)
			{
				return;
			}

			_bindableField.ValueChanged += BindableField_ValueChanged;
			// The updater must be fetched before the first Update, which uses it.
			_updateWeb = TemplateDataChanged.getInstance();
			Update();
		}

		void BindableField_ValueChanged(object sender, EventArgs e)
		{
			Update();
		}

		/// <summary>
		/// The caption goes in front of the value; a null value without a format writes an empty
		/// string.
		/// </summary>
		private void Update()
		{
			string text;
			if (_formatHtml != null)
			{
				// The format receives the raw value, null included, and decides the text itself.
				text = _formatHtml(_bindableField.Value);
			}
			else
			{
				text = (_bindableField.Value == null) ? string.Empty : _bindableField.Value.ToString();
			}
			if (_caption != null)
			{
				// For example, caption "Sire: " and text "Rex" give "Sire: Rex".
				text = _caption + text;
			}
			// All the stored element details go with the text on every write, so each call is
			// complete on its own.
			_updateWeb.UpdateWebSite(_etype, _htmlTag, text, _createElement, _parentArea, _dataType, _parentType, _parentId);
		}

		public void Dispose()
		{
			// An instance built without a field never subscribed, so there is nothing to detach.
			if (_bindableField != null)
			{
				_bindableField.ValueChanged -= BindableField_ValueChanged;
			}
		}
	}
}
