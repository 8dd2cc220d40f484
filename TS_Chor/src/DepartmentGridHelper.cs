/*
 * Builds a tree in a C1FlexGrid from items grouped by work area. Each work area gets a level-0
 * node. Its items are split into permanent posts (PersSort below 1000) and guests (1000 and up),
 * and guests get their own level-1 header. The generic method reaches each item's contract through
 * contractFunction and may append rowCaptionSuffixFunction's text to captions. The non-generic
 * overload passes the contracts themselves with no suffix. Row UserData tells the row kind: the
 * work area, the int 2, a (work area, position) tuple for a vacant post, or the item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;

namespace Jalbeno.Chor
{
    internal static class DepartmentGridHelper
    {
        /// <summary>
        /// Füllt das übergebene C1FlexGrid mit Daten
        /// </summary>
        /// <typeparam name="TUserData"></typeparam>
        /// <param name="fg"></param>
        /// <param name="workAreaData"></param>
        /// <param name="contractFunction"></param>
        /// <param name="rowCaptionSuffixFunction"></param>
        /// <param name="addRowsForEmptyPermanentPosts"></param>
        public static void FillGridRows<TUserData>(C1FlexGrid fg, IList<IGrouping<ts_DataArbeitsbereich, TUserData>> workAreaData, Func<TUserData, ts_DataPersContractPerso> contractFunction, Func<TUserData, string> rowCaptionSuffixFunction, bool addRowsForEmptyPermanentPosts)
        {
            fg.Tree.Column = 0;

            Row row;
            // Filling starts below the fixed and frozen rows; rowIndex always points at the next
            // row to fill.
            int rowIndex = fg.Rows.Fixed + fg.Rows.Frozen;
            // Reserves one row per item. Every header or vacant-post row appends one more row via
            // Rows.Add(1) before it is filled, so sequential writes at rowIndex stay inside the
            // grid. For example, 2 work areas with 3 items each reserve 6 rows and append 2 for
            // the headers.
            fg.Rows.Count = workAreaData.SelectMany(n => n).Count() + fg.Rows.Fixed + fg.Rows.Frozen;

            // Ausgabe erstellen
            var styleSummary = new GridCellStyle() { BackColor = Color.DarkGray };
            // The style is registered with the grid so the vacant-post rows below can fetch it
            // back by its string form.
            fg.AddC1CellStyle(styleSummary);

            foreach (var workAreaItem in workAreaData)
            {
                // Abteilung
                fg.Rows.Add(1);
                row = fg.Rows[rowIndex];
                row.IsNode = true;
                row.Node.Level = 0;
                row.Style = fg.Styles["Sum"];
                row.Caption = workAreaItem.Key.Bezeichnung;
                row.UserData = workAreaItem.Key;

                rowIndex++;

                // feste Anstellung
                // Umstrukturierung mit linq
                var occupationItemsChunked = from n in workAreaItem
                                             group n by contractFunction(n).PersSort < 1000 ? 1 : 2
                                                 into g
                                                 orderby g.Key
                                                 select g;
                
                // Groups are ordered by key, so permanent posts (1) come before guests (2). An
                // empty group does not exist, so the guest header appears only when there are
                // guests.
                foreach (var occupationItemsChunk in occupationItemsChunked)
                {
                    if (occupationItemsChunk.Key == 2)
                    {
                        fg.Rows.Add(1);
                        row = fg.Rows[rowIndex];
                        row.IsNode = true;
                        row.Node.Level = 1;
                        row.Style = fg.Styles["Sum"];
                        row.Caption = string.Format(Resources.frmMABesetzung_GuestRows_Caption, occupationItemsChunk.Count());
                        row.UserData = occupationItemsChunk.Key; /// 2: GuestChunk

                        rowIndex++;
                    }

                    // Reset per group. The gap check compares each permanent item's PersSort with
                    // the previous item's in SortKey order, starting from 0.
                    var lastPersSort = 0;
                    foreach (var occupationItem in occupationItemsChunk.OrderBy(n => contractFunction(n).SortKey))
                    {
                        var contract = contractFunction(occupationItem);

                        // Fülle die Zeilen der leeren temporären Zeilen mit freien Positionen auf
                        if (addRowsForEmptyPermanentPosts && contract.PersSort < 1000 && contract.PersSort > lastPersSort + 1)
                        {
                            // For example, a previous PersSort of 1 and a current one of 4 add
                            // rows "2. N.N." and "3. N.N." before the item's row.
                            for (int i = lastPersSort + 1; i < contract.PersSort; i++)
                            {
                                fg.Rows.Add(1);
                                row = fg.Rows[rowIndex];
                                row.UserData = Tuple.Create(workAreaItem.Key, i);
                                row.Style = fg.Styles[styleSummary.ToString()];
                                row.IsNode = true;
                                row.Node.Level = occupationItemsChunk.Key;
                                row.Caption = i + ". N.N.";
                                rowIndex++;
                            }
                        }

                        // Item rows are not added but reuse the rows reserved above. The node
                        // level equals the group key, so permanent items sit at level 1 and guests
                        // at level 2 under their header.
                        row = fg.Rows[rowIndex];
                        row.IsNode = true;
                        row.Node.Level = occupationItemsChunk.Key;

                        string rowCaptionSuffix = null;
                        if (rowCaptionSuffixFunction != null)
                            rowCaptionSuffix = rowCaptionSuffixFunction(occupationItem);

                        // A permanent caption is InfoCode, then the position plus ". " when
                        // PersSort is above 0, then the person and optional suffix; PersSort 3
                        // gives InfoCode + "3. " + name. A guest caption joins InfoCode, person
                        // and suffix with spaces.
                        if (occupationItemsChunk.Key == 1)
                        {
                            string rowCaption = contract.Vertrag.ContractType.InfoCode;
                            if (contract.PersSort > 0)
                                rowCaption += contract.PersSort + ". ";
                            rowCaption += contract.Vertrag.PersonDisplayValue.AddWithSpace(rowCaptionSuffix);

                            row.Caption = rowCaption;
                        }
                        else
                        {
                            row.Caption = contract.Vertrag.ContractType.InfoCode.AddWithSpace(contract.Vertrag.PersonDisplayValue).AddWithSpace(rowCaptionSuffix);
                        }

                        row.UserData = occupationItem;

                        lastPersSort = contract.PersSort;
                        rowIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Füllen des FG anhand der eingetragenen Verträge
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="workAreaContracts"></param>
        /// <param name="addRowsForEmptyPermanentPosts"></param>
        public static void FillGridRows(C1FlexGrid fg, IList<IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso>> workAreaContracts, bool addRowsForEmptyPermanentPosts)
        {
            // The items are the contracts, so the identity function serves as contractFunction and
            // no suffix is added.
            FillGridRows(fg, workAreaContracts, contractPerso => contractPerso, null, addRowsForEmptyPermanentPosts);
        }
    }
}
