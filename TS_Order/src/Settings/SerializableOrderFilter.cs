/*
 * Converts an order filter, whose criteria are objects, into a form that holds only names, keys,
 * flags and plain values, and converts it back again. GeSerializableOrderFilter reduces each
 * object criterion to its key. GetOrderFilter looks the keys up again: persons through
 * ts_DataPersonal_C on ts_evt.aktConnection, and cost centres, cost types, cost units and approval
 * states in ts_evt.BasicCache. The Has flags keep a list criterion that was never set apart from
 * one that was set with no entries, because both store an empty id list. ToString returns the
 * filter name, so a list of saved searches shows each one by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Order.Settings
{
    /// <summary>A saved order search under its name: the criteria of an order filter by the keys of their objects.</summary>
    public class SerializableOrderFilter
    {
        /// <summary>
        /// The id lists start empty, so an instance whose lists are never assigned still gives
        /// GetOrderFilter lists to search.
        /// </summary>
        public SerializableOrderFilter()
        {
            CostCenterIds = new List<int>();
            CostTypeIds = new List<int>();
            ApprovalStatusIds = new List<int>();
        }

        public string FilterName { get; set; }

        /// <summary>
        /// The supplier's PersNr; null when the filter names no supplier.
        /// </summary>
        public int? SupplierId { get; set; }

        /// <summary>
        /// The creator is kept by user name alone and comes back as a new ts_DataUser of that name.
        /// </summary>
        public string CreatorName { get; set; }

        public List<int> CostCenterIds { get; set; }

        /// <summary>
        /// True when the filter had a cost centre list, even an empty one; false means no cost
        /// centre criterion. GetOrderFilter rebuilds the list from CostCenterIds only when this is
        /// true.
        /// </summary>
        public bool HasCostCenters { get; set; }

        /// <summary>
        /// Without a start the period is not rebuilt, whatever PeriodEnd holds.
        /// </summary>
        public DateTime? PeriodStart { get; set; }

        public DateTime? PeriodEnd { get; set; }

        public List<int> CostTypeIds { get; set; }

        /// <summary>
        /// Works as HasCostCenters does, for CostTypeIds.
        /// </summary>
        public bool HasCostTypes { get; set; }

        public int? CostUnitId { get; set; }

        public string Subject { get; set; }

        public string OrderNo { get; set; }

        public string SearchText { get; set; }

        public bool TextSearchInPositions { get; set; }

        public List<int> ApprovalStatusIds { get; set; }

        /// <summary>
        /// Works as HasCostCenters does, for ApprovalStatusIds.
        /// </summary>
        public bool HasApprovalStatus { get; set; }

        public int? TravelerId { get; set; }

        public string CashFundNumber { get; set; }

        public DeliveryStatus? DeliveryStatus { get; set; }

        public PaymentStatus? PaymentStatus { get; set; }

        public bool? OnlyAccountancyPrinted { get; set; }

        /// <summary>The saved search of the filter under the name.</summary>
        public static SerializableOrderFilter GeSerializableOrderFilter(OrderFilter filter, string filterName)
        {
            // Each object criterion becomes its key or null, and each list becomes its ids, or an
            // empty list when absent, with its Has flag recording whether it was there. Example:
            // CostTypes holding types 3 and 8 gives HasCostTypes true and CostTypeIds [3, 8];
            // CostTypes null gives false and an empty list.
            return new SerializableOrderFilter
            {
                FilterName = filterName,
                SupplierId = filter.Supplier == null ? (int?)null : filter.Supplier.PersNr,
                CreatorName = filter.Creator == null ? null : filter.Creator.UserName,
                HasCostCenters = filter.CostCenters != null,
                CostCenterIds = filter.CostCenters == null ? new List<int>() : filter.CostCenters.Select(c => c.CostCenterId).ToList(),
                PeriodStart = filter.Period == null ? (DateTime?)null : filter.Period.Value.Start,
                PeriodEnd = filter.Period == null ? (DateTime?)null : filter.Period.Value.End,
                HasCostTypes = filter.CostTypes != null,
                CostTypeIds = filter.CostTypes == null ? new List<int>() : filter.CostTypes.Select(c => c.CostTypeId).ToList(),
                CostUnitId = filter.CostUnit == null ? (int?)null : filter.CostUnit.CostUnitId,
                Subject = filter.Subject,
                OrderNo = filter.OrderNo,
                SearchText = filter.SearchText,
                TextSearchInPositions = filter.TextSearchInPositions,
                HasApprovalStatus = filter.OrderApprovalStatus != null,
                ApprovalStatusIds = filter.OrderApprovalStatus == null ? new List<int>() : filter.OrderApprovalStatus.Select(s => s.OrderApprovalStatusId).ToList(),
                TravelerId = filter.Traveler == null ? (int?)null : filter.Traveler.PersNr,
                CashFundNumber = filter.CashFundNumber,
                DeliveryStatus = filter.DeliveryStatus,
                PaymentStatus = filter.PaymentStatus,
                OnlyAccountancyPrinted = filter.OnlyAccountancyPrinted
            };
        }

        /// <summary>The order filter of the saved search; null for none.</summary>
        public static OrderFilter GetOrderFilter(SerializableOrderFilter filter)
        {
            if (filter == null)
            {
                return null;
            }
            // Persons are read through this connection; every other looked-up criterion comes from
            // the BasicCache.
            TsDBA connection = ts_evt.aktConnection;
            // A saved id that is no longer found is dropped. A missing cost centre, cost type or
            // approval state id leaves its list shorter. A missing supplier, traveler or cost unit
            // gives null, which is the same as no criterion.
            return new OrderFilter
            {
                Supplier = filter.SupplierId == null ? null : new ts_DataPersonal_C(connection, filter.SupplierId.Value).FirstOrDefault(),
                Creator = filter.CreatorName == null ? null : new ts_DataUser(filter.CreatorName),
                CostCenters = filter.HasCostCenters ? ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).Where(c => filter.CostCenterIds.Contains(c.CostCenterId)).ToList() : null,
                Period = filter.PeriodStart == null ? (Zeitraum?)null : new Zeitraum(filter.PeriodStart, filter.PeriodEnd),
                CostTypes = filter.HasCostTypes ? ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.CostType).Where(c => filter.CostTypeIds.Contains(c.CostTypeId)).ToList() : null,
                CostUnit = filter.CostUnitId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == filter.CostUnitId),
                Subject = filter.Subject,
                OrderNo = filter.OrderNo,
                SearchText = filter.SearchText,
                TextSearchInPositions = filter.TextSearchInPositions,
                OrderApprovalStatus = filter.HasApprovalStatus ? ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).Where(s => filter.ApprovalStatusIds.Contains(s.OrderApprovalStatusId)).ToList() : null,
                Traveler = filter.TravelerId == null ? null : new ts_DataPersonal_C(connection, filter.TravelerId.Value).FirstOrDefault(),
                CashFundNumber = filter.CashFundNumber,
                DeliveryStatus = filter.DeliveryStatus,
                PaymentStatus = filter.PaymentStatus,
                OnlyAccountancyPrinted = filter.OnlyAccountancyPrinted
            };
        }

        public override string ToString()
        {
            return FilterName;
        }
    }
}
