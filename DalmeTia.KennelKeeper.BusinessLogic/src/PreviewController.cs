/*
 * Relays preview requests through one static event: any code raises it with FirePreviewEvent, and
 * every subscriber receives a PreviewEventArgs that carries a link type, two GUIDs, a data string
 * and an upload-mode flag. The handlers are held in a static field, so they stay reachable for the
 * life of the process until they are removed.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public static class PreviewController
    {
        private static event EventHandler<PreviewEventArgs> _previewDataInfo;
        public static event EventHandler<PreviewEventArgs> PreviewDataInfo
        {
            add
            {
                _previewDataInfo += value;
            }
            remove
            {
                _previewDataInfo -= value;
            }
        }

        /// <summary>
        /// Outside code can only add or remove handlers, so this method is the one way to raise the
        /// event, through Utility.FireEvent on the private field.
        /// </summary>
        public static void FirePreviewEvent(object o, PreviewEventArgs e)
        {
            Utility.FireEvent(_previewDataInfo, o, e);
        }
    }

    #region Event Arguments

    public class PreviewEventArgs : EventArgs
    {
        #region Private

        private LinkType _ltype;
        private Guid _Guid;
        private Guid _AnchorGuid;
        private string _data;
        private bool _isUploadMode;
        #endregion

        #region Constructors

        /// <summary>
        /// The defaults are LinkType.None, two empty GUIDs and upload mode off; Data stays null
        /// until it is set.
        /// </summary>
        public PreviewEventArgs()
        {
            _ltype = LinkType.None;
            _Guid = Guid.Empty;
            _AnchorGuid = Guid.Empty;
            _isUploadMode = false;
        }

        #endregion

        #region Access

        public LinkType LType
        {
            get { return _ltype; }
            set { _ltype = value; }
        }
        public Guid GUID
        {
            get { return _Guid; }
            set { _Guid = value; }
        }
        public Guid AnchorGUID
        {
            get { return _AnchorGuid; }
            set { _AnchorGuid = value; }
        }
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public bool UploadMode
        {
            get { return _isUploadMode; }
            set { _isUploadMode = value; }
        }

        #endregion
    }

    #endregion
}
