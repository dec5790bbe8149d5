/*
 * Wraps common operations on an Xceed GridControl behind static methods that take a plain Control.
 * The operations are clearing, adding and removing rows, selecting a row, formatting a numeric
 * column, and sizing columns to fill the control's width. Key lookups and value reads and writes
 * do not read the grid's cells. They step a CurrencyManager through its list by position and read
 * the DataRowView at each position, so the grid's rows and the manager's list are taken to be in
 * the same order. Each non-empty static method of Grid rethrows any exception as a
 * TortaraException that records this class and method. The nested ImageViewer paints a cell by
 * looking up its integer value in a table of images and centring the match.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Xceed.Grid;
using Xceed.Editors;
using Tortara.Framework.Remote.Shared.Enumerators;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Tortara.Framework.Common.Forms
{
   /// <summary>
   /// Static helpers that take a plain Control and cast it to an Xceed GridControl. Passing any
   /// other control type raises an InvalidCastException, which reaches the caller wrapped in a
   /// TortaraException.
   /// </summary>
   public class Grid
   {
      #region Private Variables

      /// <summary>
      /// Class name recorded on each TortaraException that Grid's static methods raise or pass on.
      /// </summary>
      private static string CLASS_NAME = "Grid";

      #endregion

      #region Public Methods

      public Grid()
      {
      }

      public static void ClearGrid(Control gridControl)
      {
          string METHOD_NAME = "ClearGrid";

          try
          {
             GridControl _gridControl = (GridControl)gridControl;
             _gridControl.DataRows.Clear();
          }
          catch (TortaraException tortaraExp)
          {
             // A TortaraException that is already in flight gets this class and method pushed
             // onto its call stack. Any other exception is wrapped with an empty message, so
             // callers only ever see TortaraException.
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static void AddNewGridRow(Control gridControl)
      {
          // The name recorded on the exception call stack is "AddGridRow", not the method's own
          // name, so search for that string when tracing errors from this method.
          string METHOD_NAME = "AddGridRow";

          try
          {
             GridControl _gridControl = (GridControl) gridControl;
             // AddNew comes from Xceed's DataRows collection; no value is set on the new row here,
             // so filling it is left to the caller.
             _gridControl.DataRows.AddNew();
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static void SetGridColumnNumberFormat(Control gridControl, int column,
                                                      NumberFormats format)
      {
          string METHOD_NAME = "SetGridColumnNumberFormat";

          GridControl m_GridControl = null;
          // Fallback specifier: a NumberFormats value that the switch does not list leaves the
          // column formatted with "N".
          string numberFormat = "N";

          try
          {
             m_GridControl = (GridControl) gridControl;

             System.Globalization.NumberFormatInfo numInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
             // Formatting follows the calling thread's current culture at the time of the call,
             // for example its decimal and group separators and its currency symbol.
             m_GridControl.Columns[column].FormatProvider = numInfo;
             // Worked example under an en-US culture: 1234.5 shows as "1,234.50" with "N" and
             // "$1,234.50" with "C". 0.25 shows as "25.00%" with "P", because the percent
             // specifier multiplies the value by 100.
             switch (format)
             {
                case NumberFormats.Currency:
                   numberFormat = "C";
                   break;
                case NumberFormats.Decimal:
                   numberFormat = "D";
                   break;
                case NumberFormats.GeneralNumber:
                   numberFormat = "G";
                   break;
                case NumberFormats.Number:
                   numberFormat = "N";
                   break;
                case NumberFormats.Percent:
                   numberFormat = "P";
                   break;
             }
             m_GridControl.Columns[column].FormatSpecifier = numberFormat;
          }
          catch (TortaraException nxex)
          {
             nxex.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw nxex;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static void DeleteGridRow(Control gridControl, int gridRowIndex)
      {
          string METHOD_NAME = "DeleteGridRow";

          try
          {
             GridControl _gridControl = (GridControl) gridControl;
             // No range check is made here, unlike in the index overload of SelectSingleGridRow.
             // Whatever RemoveAt does with a bad index is what the caller gets, wrapped as a
             // TortaraException if it throws.
             _gridControl.DataRows.RemoveAt(gridRowIndex);
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static void SelectSingleGridRow(Control gridControl, int gridRowIndex)
      {
          // This overload records "SelectSingleGridRow()" on the call stack; the key overload
          // records the name without parentheses.
          string METHOD_NAME = "SelectSingleGridRow()";

          GridControl _gridControl = null;
          Row SPRow = null;

          try
          {
             _gridControl = (GridControl) gridControl;
             // Selection is cleared first, so after this call at most the one requested row is
             // selected.
             _gridControl.SelectedRows.Clear();
             // Out-of-range indexes are not errors. With 5 rows, an index of -1 or 5 leaves SPRow
             // null, and the grid ends with nothing selected.
             if (gridRowIndex >= 0 && gridRowIndex < _gridControl.DataRows.Count)
             {
                SPRow = _gridControl.DataRows[gridRowIndex];
             }
             if (SPRow != null)
             {
                _gridControl.SelectedRows.Add(SPRow);
             }
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      /// <summary>
      /// Selects the first row whose bound record's keyColumnIndex column, as a string, equals
      /// keyValue; if none matches, nothing is selected. The grid's DataRows enumeration is paired
      /// with cmGrid positions 0, 1, 2 and so on, so both must list the rows in the same order.
      /// Afterwards cmGrid's Position stays at the matching row or at the last row visited.
      /// </summary>
      public static void SelectSingleGridRow(Control gridControl, int keyColumnIndex, string keyValue, CurrencyManager cmGrid)
      {
          string METHOD_NAME = "SelectSingleGridRow";

          GridControl _gridControl = null;

          try
          {
             _gridControl = (GridControl) gridControl;
             _gridControl.SelectedRows.Clear();
             int rowCount = 0;
             foreach (Xceed.Grid.DataRow rw in _gridControl.DataRows)
             {
                cmGrid.Position = rowCount;
                DataRowView rwView = (DataRowView) cmGrid.Current;

                // Comparison is exact, case-sensitive string equality on ToString(): a numeric key
                // 7 matches "7" but not "07".
                if (keyValue == rwView.Row[keyColumnIndex].ToString())
                {
                   _gridControl.SelectedRows.Add(rw);
                   break;
                }
                else
                {
                   _gridControl.SelectedRows.Clear();
                }
                rowCount++;
             }	// foreach
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      /// <summary>
      /// Writes keyValue into column keyColumnIndex of the record at rowIndex in cmGrid's list,
      /// moving cmGrid's Position there as a side effect. The grid is only cast, and that cast
      /// still makes a non-GridControl argument fail.
      /// </summary>
      public static void SetGridValue(Control gridControl, int keyColumnIndex, int rowIndex, string keyValue, CurrencyManager cmGrid)
      {
          string METHOD_NAME = "SetGridValue";

          GridControl _gridControl = null;

          try
          {
             _gridControl = (GridControl) gridControl;
             cmGrid.Position = rowIndex;
             DataRowView rwView = (DataRowView) cmGrid.Current;
             // DataRow's indexer converts the string to the column's DataType. A value that cannot
             // be converted, such as "abc" for an integer column, throws and is wrapped below.
             rwView.Row[keyColumnIndex] = keyValue;
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      /// <summary>
      /// Returns the ToString() of the underlying record value, not the grid's formatted display
      /// text. For example, 0.25 in a "P"-formatted column comes back as "0.25" under en-US.
      /// Position stays at rowIndex afterwards.
      /// </summary>
      public static string GetGridValue(Control gridControl, int keyColumnIndex, int rowIndex, CurrencyManager cmGrid)
      {
          string METHOD_NAME = "GetGridValue";

          GridControl _gridControl = null;

          try
          {
             _gridControl = (GridControl) gridControl;
             cmGrid.Position = rowIndex;
             DataRowView rwView = (DataRowView) cmGrid.Current;
             return rwView.Row[keyColumnIndex].ToString();
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      /// <summary>
      /// Returns the position of the first record whose key column equals keyValue, or -1. The scan
      /// is bounded by the grid's DataRows.Count but reads through cmGrid, so both must hold the
      /// same rows in the same order. Position ends at the match or at the last row checked.
      /// </summary>
      public static int GetGridRowIndex(Control gridControl, int keyColumnIndex, string keyValue, CurrencyManager cmGrid)
      {
          string METHOD_NAME = "GetGridRowIndex";

          GridControl _gridControl = null;

          try
          {
             _gridControl = (GridControl) gridControl;

             for (int x = 0; x < _gridControl.DataRows.Count; x++)
             {
                cmGrid.Position = x;
                DataRowView rwView = (DataRowView) cmGrid.Current;

                if (keyValue == rwView.Row[keyColumnIndex].ToString())
                {
                   return x;
                }
             }	// for
             // An empty grid also gives -1, since the loop never runs.
             return -1;
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static int RowCount(Control gridControl)
      {
          string METHOD_NAME = "RowCount";

          try
          {
             GridControl _gridControl =  (GridControl) gridControl;
             return _gridControl.DataRows.Count;
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      public static void SumGridColumn()
      {
      }

      public static void MaxGridColumn()
      {
      }

      public static void InitGrid()
      {
      }

      public static void SortGrid()
      {
      }

      /// <summary>
      /// Fits every column except the named one to its content, then gives the named column
      /// whatever width is left so that the visible columns fill the grid.
      /// </summary>
      public static void ResizeGridColumns(Control gridControl, string columnToDisplayOneHundredPercent)
      {
          string METHOD_NAME = "ResizeGridColumns";

          try
          {
             // Width held back from the grid's own width before space is shared: 42 when the row
             // selector pane is visible, 19 when it is not.
             int SCROLLBAR_WIDTH = 42;

             int gridViewWidth = 0;
             int leftOver = 0;
             int totalColumnWidths = 0;
             GridControl _gridControl = null;
             _gridControl = ((GridControl) gridControl);
             if (!(_gridControl.RowSelectorPane.Visible))
             {
                SCROLLBAR_WIDTH = 19;
             } // if
             // BeginInit here is matched by EndInit at the end of the try block, around all the
             // width changes.
             _gridControl.BeginInit();

             gridViewWidth = _gridControl.Width - SCROLLBAR_WIDTH;
             
             for (int x = 0; x < _gridControl.Columns.Count; x++)
             {
                // The named column keeps its current width as its base, while every other column,
                // hidden ones included, gets its fitted width. Titles are compared as exact
                // strings.
                if (_gridControl.Columns[x].Title.ToString() != columnToDisplayOneHundredPercent.ToString())
                {
                   _gridControl.Columns[x].Width = _gridControl.Columns[x].GetFittedWidth();
                }
             }

             // Only visible columns count toward the total.
             for (int x = 0; x <= (_gridControl.Columns.Count) - 1; x++)
             {
                if (_gridControl.Columns[x].Visible)
                {
                   totalColumnWidths += _gridControl.Columns[x].Width;
                }
             }

             // Worked example: a grid 600 wide with the row selector pane visible leaves 558. If
             // the visible columns total 400, the named column grows by 158. If they already total
             // 558 or more, nothing is added.
             leftOver = gridViewWidth - totalColumnWidths;
             if (leftOver > 0)
             {
                for (int x = 0; x <= (_gridControl.Columns.Count) - 1; x++)
                {
                   // Only the first column with that title grows; if no title matches, the
                   // leftover width is not given to any column.
                   if (_gridControl.Columns[x].Title.ToString() == columnToDisplayOneHundredPercent.ToString())
                   {
                      _gridControl.Columns[x].Width = _gridControl.Columns[x].Width + leftOver;
                      break;
                   }
                }	// for
             }	// if
             _gridControl.EndInit();
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      /// <summary>
      /// Sizes columns from a ColumnInfo array whose entry x describes grid column x, so the array
      /// must not be longer than Columns. A nonzero columnDisplayWidth is used as given, and with
      /// both width and percent at zero the column is fitted. A column with only a percent keeps
      /// its current width until it takes its share of the leftover space below.
      /// </summary>
      public static void ResizeGridColumns(ColumnInfo[] columnInfo, Control gridControl)
      {
         // Held-back width is 42 with the row selector pane visible and 19 without it, as in the
         // title-based overload.
         int SCROLLBAR_WIDTH = 42;

         int SP_GridControlWidth = 0;
         int leftOver = 0;
         int totalColumnWidths = 0;
         GridControl _gridControl = null;

          string METHOD_NAME = "ResizeGridColumns()";

          try
          {
             _gridControl = (GridControl) gridControl;
             if (!(_gridControl.RowSelectorPane.Visible))
             {
                SCROLLBAR_WIDTH = 19;
             } // if

             _gridControl.BeginInit();

             SP_GridControlWidth = _gridControl.Width - SCROLLBAR_WIDTH;

             // A null array leaves every width unchanged; EndInit still runs in the finally block.
             if (columnInfo != null)
             {
                for (int x = 0; x <= (columnInfo.GetUpperBound(0)); x++)
                {
                   if (_gridControl.Columns[x].Visible)
                   {
                      // MinWidth of 1 is the floor that is checked before a percentage share is
                      // added below.
                      _gridControl.Columns[x].MinWidth = 1;
                      if (columnInfo[x].columnDisplayWidth == 0)
                      {
                         if (columnInfo[x].columnDisplayWidthPercent == 0)
                         {
                            _gridControl.Columns[x].Width = _gridControl.Columns[x].GetFittedWidth();
                         } // if
                      } // if
                      else
                      {
                         _gridControl.Columns[x].Width = columnInfo[x].columnDisplayWidth;
                      } // else
                   } // if
                } // for

                // Only columns covered by the array and visible are summed; columns past the
                // array's end are ignored.
                for (int x = 0; x <= columnInfo.GetUpperBound(0); x++)
                {
                   if (_gridControl.Columns[x].Visible)
                   {
                      totalColumnWidths += _gridControl.Columns[x].Width;
                   }
                } // for

                leftOver = SP_GridControlWidth - totalColumnWidths;
                if (leftOver > 0)
                {
                   // Each share is computed from the same leftOver, which is not reduced as
                   // columns take theirs, and visibility is not checked here. The first entry at
                   // 100 percent takes the whole leftover and stops the loop, so entries after it
                   // get nothing.
                   for (int x = 0; x <= (columnInfo.GetUpperBound(0)); x++)
                   {
                      if (columnInfo[x].columnDisplayWidthPercent == 100)
                      {
                         _gridControl.Columns[x].Width = _gridControl.Columns[x].Width + leftOver;
                         break;
                      }
                      else if (columnInfo[x].columnDisplayWidthPercent > 0)
                      {
                         // The share is leftOver times percent/100, minus 1, rounded by
                         // Convert.ToInt32 to the nearest integer with ties to even. For example,
                         // leftOver 200 at 25 percent gives 50 - 1 = 49. With leftOver 1 at 10
                         // percent, 0.1 - 1 = -0.9 rounds to -1, so a share can be negative.
                         int percentIncrease = (Convert.ToInt32((leftOver*(columnInfo[x].columnDisplayWidthPercent*0.01))-1.0));
                         // The share is applied only if the resulting width stays at or above
                         // MinWidth; a -1 share on a column of width 1 is skipped.
                         if ((percentIncrease + _gridControl.Columns[x].Width) >= _gridControl.Columns[x].MinWidth)
                         {
                            _gridControl.Columns[x].Width += percentIncrease; ;
                         } // if
                      } // else if
                   }
                }	// if
             }	// if
             return;
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Exception exp)
          {
             // This overload has no separate SqlException clause, so such exceptions are wrapped
             // here like any other.
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
          finally
          {
             // EndInit runs in finally, on normal and exceptional exits alike.
             _gridControl.EndInit();
          }
       }

      /// <summary>
      /// Fits every column covered by columnInfo to its content, ignoring the entries' width and
      /// percent settings. It then adds the leftover space to the column at columnIndex, visible or
      /// not. The array only bounds the range of columns.
      /// </summary>
      public static void ResizeGridColumns(ColumnInfo[] columnInfo, Control gridControl, int columnIndex)
      {
          string METHOD_NAME = "ResizeGridColumns";

          // Held-back width here is 40, or 20 without the row selector pane, which differs from
          // the other two overloads.
          int SCROLLBAR_WIDTH = 40;

          int SP_GridControlWidth = 0;
          int leftOver = 0;
          int totalColumnWidths = 0;
          GridControl _gridControl = null;
          try
          {
             _gridControl = (GridControl) gridControl;
             if (!(_gridControl.RowSelectorPane.Visible))
             {
                SCROLLBAR_WIDTH = 20;
             } // if
             _gridControl.BeginInit();

             SP_GridControlWidth = _gridControl.Width - SCROLLBAR_WIDTH;
             
             if (columnInfo != null)
             {
                for (int x = 0; x <= (columnInfo.GetUpperBound(0)); x++)
                {
                   if (_gridControl.Columns[x].Visible)
                   {
                      // MinWidth 2 is set only on visible columns, but every column in range is
                      // fitted, hidden ones included.
                      _gridControl.Columns[x].MinWidth = 2;
                   } // if
                   _gridControl.Columns[x].Width = _gridControl.Columns[x].GetFittedWidth();
                } // for

                for (int x = 0; x <= (columnInfo.GetUpperBound(0)); x++)
                {
                   if (_gridControl.Columns[x].Visible)
                   {
                      totalColumnWidths += _gridControl.Columns[x].Width;
                   }
                } // for

                // Example: a grid 400 wide with the pane visible leaves 360, so fitted visible
                // columns totalling 300 give columnIndex 60 more.
                leftOver = SP_GridControlWidth - totalColumnWidths;
                if (leftOver > 0)
                {
                   // columnIndex is not checked against the array's range; it indexes Columns
                   // directly.
                   _gridControl.Columns[columnIndex].Width = _gridControl.Columns[columnIndex].Width + leftOver;
                }	// if
             }	// if
             return;
          }
          catch (TortaraException tortaraExp)
          {
             tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
             throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
          finally
          {
             _gridControl.EndInit();
          }
       }

      #endregion

      #region Custom Image Viewer Class

      /// <summary>
      /// Cell viewer that draws the image registered for a cell's integer value, centred in the
      /// cell. A cell whose value has no registered image gets no drawing, and PaintCellValue
      /// returns false for it.
      /// </summary>
      public class ImageViewer : Xceed.Grid.ICellViewer
      {
          System.Windows.Forms.ImageList imgCellViewer;

         /// <summary>
         /// Keys are stored as boxed ints in a Hashtable, and adding a key that is already present
         /// throws ArgumentException, so each value can be registered only once.
         /// </summary>
         public void addImage(int key, Image image)
         {
            itemsHash.Add(key, image);
         }

         public void addImage(int key, Icon image)
         {
            // Icons are converted to bitmaps once, at registration, so painting deals only with
            // Image.
            itemsHash.Add(key, image.ToBitmap());
         }

         string CLASS_NAME = "ImageViewer";

         /// <summary>
         /// Exceptions raised here are passed to Error.Show rather than rethrown to the code
         /// constructing the viewer.
         /// </summary>
         public ImageViewer(int width, int height)
         {
             string METHOD_NAME = "ImageViewer";

             try
             {
                imageSize = new Size(width, height);
                itemsHash = new System.Collections.Hashtable();
             }
             catch (TortaraException tortaraExp)
             {
                tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraExp);
             }
             catch (Microsoft.Data.SqlClient.SqlException sqlExp)
             {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp));
             }
             catch (Exception exp)
             {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exp));
             }
          }

         #region ICellViewer Members

         int Xceed.Grid.ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
         {
            // m_image holds the image from this viewer's most recent paint. The fitted height
            // therefore reflects whichever cell was painted last, and is 0 before any image has
            // been drawn.
            if (m_image != null)
            {
               return m_image.Height;
            }
            return 0;
         }

         int Xceed.Grid.ICellViewer.GetFittedWidth(Cell cell)
         {
            return -1;
         }

        private Image m_image;
        private Image[] masterImageArray;
        private int[] masterValueArray;
        private System.Collections.Hashtable itemsHash;
        private Size imageSize;

         bool Xceed.Grid.ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
         {
             string METHOD_NAME = "ICellViewer.PaintCellValue";

             try
             {
                if (this != null)
                {
                   if (itemsHash != null)
                   {
                      int ix = 0;
                      int iy = 0;
                      // Starts as boxed 0, so if reading cell.Value throws, the error is swallowed
                      // and the lookup below uses key 0.
                      object data = 0;
                      try
                      {
                         data = cell.Value;
                      }
                      catch (Exception)
                      {
                      }

                      object test = null;
                      if (data != null)
                      {
                         // Null and DBNull skip the lookup. Any other value goes through
                         // Convert.ToInt32, so a string "3" or a long 3 finds key 3, while a
                         // non-numeric string throws and is wrapped below.
                         if (data != System.DBNull.Value)
                         {
                            test = itemsHash[Convert.ToInt32(data)];
                         }
                         else
                         {
                            test = null;
                         }
                      }
                      if (test != null)
                      {
                         // m_image is a field. When a value has no entry, no image is drawn.
                         m_image = (Image)(itemsHash[Convert.ToInt32(data)]);
                      }
                      else
                      {
                         m_image = null;
                      }

                      if (m_image != null)
                      {
                         ix = m_image.Width;
                         iy = m_image.Height;

                         // Offsets are relative to the painted area's origin. For example, a 40x20
                         // area with a 16x16 image is offset by (12, 2).
                         int new_x = e.DisplayRectangle.X + e.DisplayRectangle.Width / 2 - ix / 2;
                         int new_y = e.DisplayRectangle.Y + e.DisplayRectangle.Height / 2 - iy / 2;

                         // The image is drawn at its own pixel size, without scaling to the cell.
                         e.Graphics.DrawImage(m_image, new_x, new_y, ix, iy);
                         // true is returned only when an image was drawn.
                         return true;
                      }
                      else
                         return false;
                   }
                   else
                   {
                      return false;
                   }
                }
                else
                {
                   return false;
                }
             }
             catch (TortaraException tortaraExp)
             {
                tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraExp;
             }
             catch (Microsoft.Data.SqlClient.SqlException sqlExp)
             {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
             }
             catch (Exception exp)
             {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
             }
          }


         #endregion
      }
      #endregion
   }
}
