using System;

namespace Tortara.Framework.Controls
{
    #region "Delegate de LinkButtonIconoSelecccionadoStatus"
    // Tengo un evento, que cuando este seleccionado un icono lo deberia informar a todo
    // los botones, esto es control y esten seleccionado los iconos. O sea los botones
    // no preguntan, si no que todos preguntan... que ciuse xD
    public enum IconSelectionSelectedStatus
    {
        /// <summary>
        /// A new instance starts as enuSelected, since it is the first member and has value 0.
        /// </summary>
        enuSelected,
        enuDeselected
    }

    // En esta clase solo define el evento que se dispara cuando el icono es seleccionado
    public class IconSelectionSelectedEventArgs : EventArgs
    {
        #region "Members"
        /// <summary>
        /// Null until set. No value is checked against the codes listed below.
        /// </summary>
        private string _bar = null;					// Barra en la que se define el startup
        // 100: es el gral
        // 101: es el de PIM

        private Guid _idIcono;						// ID con el que se enviar el mensaje de que esta cargado un icono
        /// <summary>
        /// Guid.Empty until set, the same as IdIcon.
        /// </summary>
        private Guid _idSender;

        private string _description = null;		// Descripción del Icono que se esta utilizando.
        /// <summary>
        /// Zero until set. No range is enforced.
        /// </summary>
        private Int32 _actionOrder;					// Indica el orden de la accion.
        private IconSelectionSelectedStatus _iconSelectionSelectedStatus;
        #endregion

        #region "Propertys"
        /// <summary>
        /// Plain pass-through properties. Null strings and any values are accepted without checks.
        /// </summary>
        public string Bar
        {
            get
            {
                return this._bar;
            }
            set
            {
                this._bar = value;
            }
        }

        public Guid IdIcon
        {
            get
            {
                return this._idIcono;
            }
            set
            {
                this._idIcono = value;
            }
        }

        public Guid IdSender
        {
            get
            {
                return this._idSender;
            }
            set
            {
                this._idSender = value;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        public Int32 ActionOrder
        {
            get
            {
                return this._actionOrder;
            }
            set
            {
                this._actionOrder = value;
            }
        }

        public IconSelectionSelectedStatus IconSelectionSelectedStatus
        {
            get
            {
                return this._iconSelectionSelectedStatus;
            }
            set
            {
                this._iconSelectionSelectedStatus = value;
            }
        }
        #endregion
    }

    // Defino un delegado para la nueva clase que voy a colocar dentro del LinkButtonIconoControl
    // un LinkButton con imagen y texto.
    public delegate void IconSelectionChangedHandler(object sender, IconSelectionSelectedEventArgs e);
    #endregion
}
