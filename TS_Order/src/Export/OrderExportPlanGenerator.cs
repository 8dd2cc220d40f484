/*
 * Writes the orders that are in a plan's old approval status to a CSV file laid out by that plan,
 * then saves them with the new status. LoadData selects the orders, optionally narrowed by a
 * supplier field. CreateCsvString writes an optional header row and then one record per order.
 * UpdateOrders re-saves the same loaded list, so the orders updated are the ones exported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Conditions;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Order.Export
{
	public static class OrderExportPlanGenerator
	{
		public static bool Export(ts_DataOrderExportPlan definition, out string message)
		{
			var data = LoadData(definition.PlanSettings);

			// Because of the &&, orders are re-statused only after the CSV was written; a header
			// failure leaves them untouched.
			return CreateCsvString(definition, data, out message) && UpdateOrders(definition, data, out message);
		}

		private static bool UpdateOrders(ts_DataOrderExportPlan definition, IEnumerable<ts_DataOrder> data, out string message)
		{
			// Equal old and new status ids leave nothing to change, so saving is skipped and
			// success is returned.
			if (definition.PlanSettings.OldOrderStatusId == definition.PlanSettings.NewOrderStatusId)
			{
				message = string.Empty;
				return true;
			}

			var result = true;
			var messages = string.Empty;
			IOrderService orderService = Dependency.Resolve<IOrderService>();
			// Every order is saved even after an earlier failure. result becomes false if any save
			// fails, and each non-empty message is accumulated.
			foreach (var order in data)
			{
				order.OrderApprovalStatus = definition.PlanSettings.NewOrderStatus;
				result &= orderService.SaveOrder(order, out message);
				if (!string.IsNullOrEmpty(message))
					messages = messages.Add(message, Environment.NewLine);
			}
			message = messages;
			return result;
		}

		private static bool CreateCsvString(ts_DataOrderExportPlan definition, IList<ts_DataOrder> data, out string message)
		{
			// Placeholders in the output path are resolved against the current time. MoveNext
			// positions the converter on that single value before EvaluateString runs.
			var numberconv = new DynamicConverter<DateTime>(DateTime.Now, "DateTime.", null, new[]
				{
					new DynamicDateTimeConverterField<DateTime>("date", da=>da)
				});
			numberconv.MoveNext();
			var path = numberconv.EvaluateString(definition.PlanSettings.OutputPath);

			var writer = new CsvWriter(path)
				{
					NewLine = definition.PlanSettings.RowSeparator.Replace(@"\r", "\r").Replace(@"\n", "\n"),
					ValueSeparator = definition.PlanSettings.ColumnSeparator[0],
					ValueDelimiter = definition.PlanSettings.ValueDelimiter[0],
					AlwaysDelimit = definition.PlanSettings.AlwaysDelimit
				};

			if (!WriteHeader(definition, writer, out message))
			{
				writer.Close();
				return false;
			}

			WriteData(definition, writer, data);

			writer.Close();
			message = string.Empty;
			return true;
		}

		private static void WriteData(ts_DataOrderExportPlan definition, CsvWriter writer, IList<ts_DataOrder> data)
		{
			var converter = new OrderConverter(data);
			// Each column's layout entries are turned into PlanContent once and reused for every
			// order row.
			var contents = definition.PlanCols
				.ToDictionary(pc => pc, pc => pc.Layout.Select(CreatePlanContent));

			while (converter.MoveNext())
			{
				IEnumerable<string> order = definition.PlanCols
					.Select(pc => contents[pc].Select(pl => GetStringValue(pl, converter)).JoinToString(string.Empty));
				WriteDataLine(writer, order);
			}
		}

		private static PlanContent CreatePlanContent(ts_DataPlanLayout content)
		{
			return new PlanContent
			{
				CharsNotContentAddicted = content.CharsNotContentAddicted,
				ContentFormat = content.ContentFormat,
				ContentSettings = content.ConverterSettings,
				ContentPath = content.ContentPath,
				FontInfo = content.FontInfo,
				Conditions = new ICondition[0],
				LayoutSettings = content.Settings,
			};
		}

		private static string GetStringValue([NotNull] IPlanContent content, IConverter converter)
		{
			var builder = new StringBuilder();
			string valueText;
			// If the converter cannot resolve the path, this part contributes nothing.
			if (!converter.GetValue(content.ContentPath, out valueText, string.Empty, content.ContentSettings))
				return string.Empty;
			if (DataAppendable(valueText, content))
				builder = builder.Append(Regex.Replace(content.ContentFormat, @"\[value\]", valueText, RegexOptions.IgnoreCase));
			return builder.ToString();
		}

		private static bool DataAppendable(string valueText, [NotNull] IPlanContent content)
		{
			Requires.NotNull(content, "content");
			return valueText != string.Empty || content.CharsNotContentAddicted;
		}

		private static void WriteDataLine(CsvWriter writer, IEnumerable<string> order)
		{
			writer.WriteDataRecord(order.ToArray());
		}

		private static bool WriteHeader(ts_DataOrderExportPlan definition, CsvWriter writer, out string message)
		{
			// If there are no headings at all, no header row is written and this still counts as
			// success.
			if (definition.PlanCols.All(pc => string.IsNullOrEmpty(pc.Ueberschrift)))
			{
				message = string.Empty;
				return true;
			}
			// Blank headings become a single space, so two blank headings collide. For example,
			// "Id", "", "" become "Id", " ", " " and the export fails as not unique.
			var head = definition.PlanCols.Select(pc => string.IsNullOrEmpty(pc.Ueberschrift) ? " " : pc.Ueberschrift).ToArray();
			if (head.Distinct().Count() < definition.PlanCols.Count)
			{
				message = Properties.Resources.OrderExportPlanGenerator_ColumnNamesNotUnique_Message;
				return false;
			}
			writer.WriteHeaderRecord(head);
			message = string.Empty;
			return true;
		}

		private static IList<ts_DataOrder> LoadData(OrderExportPlanSettings planSettings)
		{
			IList<ts_DataOrder> ret = new ts_DataOrder_C(ts_evt.aktConnection,
			                             new OrderFilter { OrderApprovalStatus = new[] { planSettings.OldOrderStatus } });
			if (!string.IsNullOrEmpty(planSettings.SupplierField))
				ret = ret.Where(o => CheckSupplierField(planSettings, o)).ToList();
			return ret;
		}

		private static bool CheckSupplierField(OrderExportPlanSettings planSettings, ts_DataOrder o)
		{
			// Orders without a supplier are dropped. Otherwise the supplier needs a ZusatzDaten
			// entry named SupplierField with a non-empty ValueString.
			if (o.Supplier == null)
				return false;
			return o.Supplier.ZusatzDaten.Any(d => d != null && d.Bezeichnung == planSettings.SupplierField
			                                       && !string.IsNullOrEmpty(d.ValueString));
		}
	}
}
