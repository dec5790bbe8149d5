/*
 * Describes one kind of input control by ID, name, width, height and a fill flag. An instance
 * comes from the empty constructor with neutral defaults, from explicit values, or from a DataRow
 * with fixed column names. All three write through the public properties, which do no checking.
 */
using System;
using System.Data;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Holds information regarding the types of controls. (i.e.
    /// text box - small, text box - large, drop list, etc.
    /// </summary>
    public class GenericControlType
    {
        #region Constructors & Destructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GenericControlType()
        {
            // The defaults give an empty name rather than null, so code that reads Name on a
            // default instance gets an empty string.
            ControlTypeId = 0;
            Name = "";
            Width = 0;
            Height = 0;
            IsFillControl = false;
        }

        #region Private Documentation

        /// <summary>
        /// Constructor - Version 2
        /// </summary>
        #endregion Private Documentation
        public GenericControlType(int ControlId, string Name, int Width, int Height, bool IsFillControl)
        {
            ControlTypeId = ControlId;
            // this. is required here because the parameters share the property names; without it
            // each parameter would be assigned to itself.
            this.Name = Name;
            this.Width = Width;
            this.Height = Height;
            this.IsFillControl = IsFillControl;
        }

        #region Private Documentation
        /// <summary>
        /// Constructor - Version 3
        /// </summary>
        #endregion Private Documentation
        public GenericControlType(DataRow Row)
        {
            try
            {
                // Reads the id, name, width, height and fill_control columns. A DBNull in any
                // column except name makes Convert throw InvalidCastException, and a non-numeric
                // width or height throws FormatException. The rethrow below keeps the original
                // stack trace.
                ControlTypeId = Convert.ToInt32(Row["id"]);
                Name = Row["name"].ToString();
                Width = Convert.ToInt32(Row["width"]);
                Height = Convert.ToInt32(Row["height"]);
                IsFillControl = Convert.ToBoolean(Row["fill_control"]);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Constructors & Destructors

        #region Constants

        private string CLASS_NAME = "GenericProperty";

        #endregion Constants

        #region Variables

        private int controlTypeId;
        private string name;
        private int width;
        private int height;
        private bool isFillControl;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets/Sets the ControlType id
        /// </summary>
        public int ControlTypeId
        {
            get { return this.controlTypeId; }
            set { this.controlTypeId = value; }
        }

        /// <summary>
        /// Gets/Sets the name
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets/Sets the width
        /// </summary>
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// Gets/Sets the height
        /// </summary>
        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// Gets/Sets the IsFillControl
        /// </summary>
        public bool IsFillControl
        {
            get { return this.isFillControl; }
            set { this.isFillControl = value; }
        }

        #endregion Properties
    }
}
