/*
 * Static helpers for WinForms DataGridView grids: copying the selection to the clipboard with or
 * without headers, blanking selected cells, pasting delimited text, and listing selected row
 * indexes or visible columns. Both paste methods start at the current cell and parse the text
 * through SplitSeparatedValues, which returns a rectangular string array with blank rows and
 * columns removed. PasteDataToCells lays that array out as a block, while PasteDataToSingleCol
 * writes it item by item down one column.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace BraroNex.Functions
{
    public class DGV
    {
        public static void CopyTextToClipboad(DataGridView dg, bool IncludeWithColumnHeader)
        {
            // The copy mode is switched only to include or leave out headers; this saved value is
            // put back at the end, so the grid's own copy behaviour is unchanged afterwards.
            DataGridViewClipboardCopyMode ccm = dg.ClipboardCopyMode;
            string tmp = "";
            if (IncludeWithColumnHeader)
            {
                dg.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                tmp = dg.GetClipboardContent()?.GetText() ?? "";    // 選択がなければ空
            }
            else
            {
                dg.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                tmp = dg.GetClipboardContent()?.GetText() ?? "";    // 選択がなければ空
            }
            // With nothing selected the clipboard keeps its previous content rather than being
            // overwritten.
            if (tmp != "")
                Clipboard.SetText(tmp);

            dg.ClipboardCopyMode = ccm;
        }

        
        public static void DeleteSelectedCells(DataGridView dg)
        {
            DataGridViewSelectedCellCollection selectedCells = dg.SelectedCells;

            for (int i = 0; i < selectedCells.Count; i++)
            {
                DataGridViewCell cell = selectedCells[i];

                // Read-only cells are left alone, and so are cells whose ValueType is bool, such
                // as checkbox cells, since an empty string is no boolean value.
                if (cell.ReadOnly == false && cell.ValueType != Type.GetType("System.Boolean"))
                {
                    cell.Value = "";
                }
            }
        }

        

        
        public static void PasteDataToCells(DataGridView dg, string text, char delimiter, bool WriteReadOnly)
        {
            // Without a current cell there is no starting point for the paste, so nothing is
            // written.
            if (dg.CurrentCell == null)
                return;
            int rIndex = dg.CurrentCell.RowIndex;
            int cIndex = dg.CurrentCell.ColumnIndex;

            string[,] work = SplitSeparatedValues(text, delimiter);

            for (int i = 0, ii = work.GetLength(0); i < ii; i++)
            {
                // Anything past the grid's edge is dropped: with the current cell at row 2, column
                // 1 of a 4-row, 3-column grid, a 3 by 3 paste fills only rows 2 to 3 and columns 1
                // to 2.
                if (i + rIndex >= dg.Rows.Count)
                    break;
                for (int j = 0, jj = work.GetLength(1); j < jj; j++)
                {
                    if (j + cIndex >= dg.Columns.Count)
                        break;
                    // A read-only cell is skipped unless WriteReadOnly is true; it keeps its value
                    // and the rest of the block is still written.
                    if (!dg[j + cIndex, i + rIndex].ReadOnly || WriteReadOnly)
                        dg[j + cIndex, i + rIndex].Value = work[i, j].ToString();
                }
            }
        }
        public static void PasteDataToSingleCol(DataGridView dg, string text, char delimiter, bool WriteReadOnly)
        {
            if (dg.CurrentCell == null)
                return;
            int rIndex = dg.CurrentCell.RowIndex;
            int cIndex = dg.CurrentCell.ColumnIndex;

            string[,] work = SplitSeparatedValues(text, delimiter);
            // jump is the row offset below the current cell and grows by one per array item, so
            // lines a,b and c with comma as delimiter parse to [[a,b],[c,empty]] and fill four
            // rows with a, b, c and an empty string.
            int jump = 0;
            for (int i = 0, ii = work.GetLength(0); i < ii; i++)
            {
                bool flag = false;
                for (int j = 0, jj = work.GetLength(1); j < jj; j++)
                {
                    if (jump + rIndex >= dg.Rows.Count)
                    {
                        flag = true;
                        break;
                    }
                    if (!dg[cIndex, jump + rIndex].ReadOnly || WriteReadOnly)
                        dg[cIndex, jump + rIndex].Value = work[i, j].ToString();

                    // The offset advances even past a skipped read-only cell, so later values
                    // never shift up into it; running out of grid rows ends both loops through
                    // flag.
                    jump++;
                }
                if (flag)
                    break;
            }
        }
        

        public static System.Collections.Generic.List<int> GetRowIndexesFromSelectedRows(DataGridViewSelectedRowCollection rows)
        {
            System.Collections.Generic.List<int> hairetu = new System.Collections.Generic.List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                hairetu.Add(rows[i].Index);
            }
            hairetu.Sort();
            return hairetu;
        }

        public static System.Collections.Generic.List<int> GetRowIndexesFromSelectedCells(DataGridViewSelectedCellCollection cells)
        {
            System.Collections.Generic.List<int> hairetu = new System.Collections.Generic.List<int>();

            for (int i = 0; i < cells.Count; i++)
            {
                bool FoundFlag = false;
                int searchIndex = 0;
                // Linear search of the rows already collected, so each row appears once: cells in
                // rows 3, 1 and 3 give [3, 1], and [1, 3] after sorting.
                while (searchIndex < hairetu.Count)
                {
                    if (cells[i].RowIndex == hairetu[searchIndex])
                    {
                        FoundFlag = true;
                        break;
                    }
                    searchIndex++;
                }
                if (!FoundFlag)
                    hairetu.Add(cells[i].RowIndex);
            }
            hairetu.Sort();
            return hairetu;
        }
        

        
        public static DataGridViewColumn[] GetDataGridViewColumnList(DataGridView dg)
        {
            // The array is sized for all columns but holds only the visible ones in display order,
            // so with 5 columns of which 2 are hidden the last 2 slots stay null.
            DataGridViewColumn[] hairetu = new DataGridViewColumn[dg.Columns.Count];
            if (dg.Columns.Count <= 0)
                return hairetu;

            int Index = 0;
            DataGridViewColumnCollection cl_stack = dg.Columns;
            
            //最初の列と最後の列を取り出す
            DataGridViewColumn first = cl_stack.GetFirstColumn(DataGridViewElementStates.Visible);
            // Both lookups follow display order over visible columns; with none visible both are
            // null and the branch below stores null in slot 0.
            DataGridViewColumn last = cl_stack.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);

            //表示列が1つのときは終了
            if (first == last)
            {
                hairetu[Index] = first;
                return hairetu;
            }

            //最初の列を格納する
            hairetu[Index] = first;
            Index++;

            //最後の列に着くまで格納していく
            while (first != last)
            {
                first = cl_stack.GetNextColumn(first,
                                               DataGridViewElementStates.Visible,
                                               DataGridViewElementStates.None);
                hairetu[Index] = first;
                Index++;
            }

            return hairetu;
        }

        /// <summary>
        /// Quotes are stripped, a doubled quote becomes one literal quote and a newline inside
        /// quotes stays in the cell; rows of only blank fields and columns blank in every row are
        /// removed, and missing fields come back as empty strings.
        /// </summary>
        public static string[,] SplitSeparatedValues(string text, char delimiter)
        {
            try
            {
                string[] rlines = text.Split('\n');

                ArrayList list = new ArrayList();
                int maxItemCount = 0;

                string rtmp = "";
                // stockFlag is true inside an open quote and carries over from line to line, so
                // rtmp can gather one quoted cell spread over several lines.
                bool stockFlag = false;

                foreach (string rline in rlines)
                {
                    string rll = rline.TrimEnd(new char[] { '\r', '\n' });
                    int j = 0;
                    while (j < rll.Length)
                    {
                        // Each quote is removed and the character now at its place decides its
                        // role: another quote is kept as a literal and skipped, anything else
                        // means the removed quote opened or closed a section. The six characters
                        // "x""y" thus become x"y with stockFlag back to false.
                        int nn = rll.IndexOf('"', j);
                        if (nn < 0)
                            break;
                        rll = rll.Remove(nn, 1);
                        if (nn >= rll.Length)
                        {
                            if (stockFlag)
                            {
                                stockFlag = false;
                                break;
                            }
                            else
                            {
                                stockFlag = true;
                                break;
                            }
                        }
                        else
                        {
                            if (rll[nn] == '"')
                            {
                                j = nn + 1;
                            }
                            else
                            {
                                if (stockFlag)
                                {
                                    stockFlag = false;
                                }
                                else
                                {
                                    stockFlag = true;
                                }
                                j = nn;
                            }

                        }
                    }

                    // Still inside quotes at line end: the line and a newline are held in rtmp and
                    // joined to the following lines, so a line "a followed by a line b" make one
                    // cell holding a, newline, b.
                    if (stockFlag)
                    {
                        rtmp = rtmp + rll + "\n";   // セル内の改行
                        continue;
                    }

                    string rlll = "";
                    if (rtmp.Length > 0)
                    {
                        rlll = rtmp + rll;
                        rtmp = "";
                    }
                    else
                    {
                        rlll = rll;
                    }

                    if (rlll.Trim().Length == 0)
                        continue;

                    list.Add(rlll);

                    string[] rdatas = rlll.Split(delimiter);
                    if (maxItemCount < rdatas.Length)
                        maxItemCount = rdatas.Length;
                }

                string[,] temp = new string[list.Count, maxItemCount];
                int rcount = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    string[] datas = list[i].ToString().Split(delimiter);
                    // A row of only whitespace fields, such as a line of bare delimiters, is
                    // dropped, and rcount counts only kept rows.
                    bool blankFlag = true;
                    for (int j = 0; j < datas.Length; j++)
                    {
                        if (datas[j].Trim() != "")
                        {
                            blankFlag = false;
                            break;
                        }
                    }

                    if (blankFlag == false)
                    {
                        for (int j = 0; j < datas.Length; j++)
                        {
                            temp[rcount, j] = datas[j];
                        }
                        ++rcount;
                    }
                }

                //空列を詰める
                int ccount = 0;
                // Columns null or whitespace in every row are squeezed out by moving each kept
                // column left to slot ccount, which never passes i: rows a,,b and c,,d with comma
                // as delimiter become [[a,b],[c,d]].
                for (int i = 0, ii = temp.GetLength(1); i < ii; i++)
                {
                    bool blankFlag = true;
                    for (int j = 0, jj = temp.GetLength(0); j < jj; j++)
                    {
                        if (temp[j, i] != null && temp[j, i].Trim() != "")
                        {
                            blankFlag = false;
                            break;
                        }
                    }
                    if (blankFlag == false)
                    {
                        if (i != ccount)
                        {
                            for (int j = 0, jj = temp.GetLength(0); j < jj; j++)
                            {
                                temp[j, ccount] = temp[j, i];
                            }
                        }
                        ++ccount;
                    }
                }


                string[,] result = new String[rcount, ccount];
                for (int i = 0; i < rcount; i++)
                {
                    for (int j = 0; j < ccount; j++)
                    {
                        result[i, j] = temp[i, j] ?? "";
                    }
                }

                return result;
            }
            catch (Exception)
            {
                // Any exception, such as a null text, yields a 0 by 0 array, on which both paste
                // loops write nothing.
                return new string[0, 0];
            }
        }
    }
}
