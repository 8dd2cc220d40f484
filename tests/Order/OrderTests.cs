using System;
using System.IO;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Order;
using Jalbeno.Order.Export;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Export.ExportTests;

namespace Jalbeno.Tests.Order
{
    /// <summary>
    /// The order module (027, 028) in the started program, on rows the tests put into the database of
    /// db/create (keys from 950000 on): the login may order, approve and keep cash funds on cost centre 950001.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class OrderTests
    {
        /// <summary>Cost centre, cost type, budget, taxes, currency, approval statuses, a supplier and the login's rights.</summary>
        internal static void InsertOrderData()
        {
            TsDBA db = ts_evt.aktConnection;
            db.ExecuteNonQuery("DELETE FROM OrderPos WHERE OrderId IN (SELECT OrderId FROM Orders WHERE CostCenterId >= 950000)");
            db.ExecuteNonQuery("DELETE FROM OrderHistory WHERE OrderId IN (SELECT OrderId FROM Orders WHERE CostCenterId >= 950000)");
            db.ExecuteNonQuery("DELETE FROM CashFundPosition WHERE CashFundId IN (SELECT CashFundId FROM CashFund WHERE CostCenterId >= 950000)");
            foreach (string tableKey in new[] { "Orders:CostCenterId", "CashFund:CostCenterId", "UserGruppe:GruppeID", "ModuleGroup:GruppeID", "CostCenterOwnerGroup:CostCenterId", "CostCenter:CostCenterId",
                                                "CostType:CostTypeId", "BudgetPeriod:BudgetPeriodId", "BudgetItem:BudgetItemId", "Budget:BudgetId", "Taxes:TaxId", "Currency:CurrencyId",
                                                "OrderApprovalStatus:OrderApprovalStatusId", "Personal:PersNr" })
            {
                string[] parts = tableKey.Split(':');
                db.ExecuteNonQuery("DELETE FROM " + parts[0] + " WHERE " + parts[1] + " >= 950000 AND " + parts[1] + " < 960000");
            }
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (950001, 'Einkauf', 0, FALSE, TRUE)");
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (@p0, 950001, 2, 1), (@p0, 950001, 3, 1), (@p0, 950001, 4, 1)", db.UserName);
            db.ExecuteNonQuery("INSERT INTO CostCenter (CostCenterId, Number, Description) VALUES (950001, '4711', 'Werkstatt')");
            db.ExecuteNonQuery("INSERT INTO CostCenterOwnerGroup (CostCenterId, GruppeID) VALUES (950001, 950001)");
            db.ExecuteNonQuery("INSERT INTO CostType (CostTypeId, Name, CostTypeCategory) VALUES (950001, 'Holz', 1)");
            db.ExecuteNonQuery("INSERT INTO BudgetPeriod (BudgetPeriodId, Name, StartDate, EndDate) VALUES (950001, 'Heute', @p0, @p1)", DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1));
            db.ExecuteNonQuery("INSERT INTO BudgetItem (BudgetItemId, Number, Description, CostTypeId) VALUES (950001, '6000', 'Material', 950001)");
            db.ExecuteNonQuery("INSERT INTO Budget (BudgetId, BudgetPeriodId, Compta, CostCenterId, CostTypeId, BudgetItemId, Amount) VALUES (950001, 950001, 'B-4711', 950001, 950001, 950001, 1000)");
            db.ExecuteNonQuery("INSERT INTO Taxes (TaxId, Name, SalesTaxValue) VALUES (950001, '19 %', 19)");
            db.ExecuteNonQuery("INSERT INTO Currency (CurrencyId, CurrencyName, Unit, DefaultCurrencyRate) VALUES (950001, 'EUR', 0, 1)");
            db.ExecuteNonQuery("INSERT INTO OrderApprovalStatus (OrderApprovalStatusId, Name, Sort) VALUES (950001, 'Entwurf', 950001), (950002, 'Exportiert', 950002)");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId) VALUES (950001, '', 'Holz GmbH', 'Holz GmbH', 2)");
            ts_evt.BasicCache.Clear();
        }

        /// <summary>A saved material order of the supplier on the budget: 2 x 50 at 19 % tax and 1 x 30 without tax.</summary>
        internal static ts_DataOrder CreateOrder(string note)
        {
            IOrderService service = Dependency.Resolve<IOrderService>();
            ts_DataOrder order = service.GetNewOrder(OrderType.MaterialOrder).ReturnValue;
            order.Note = note;
            order.CostCenter = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).Single(c => c.CostCenterId == 950001);
            order.Budget = new ts_DataBudget_C(ts_evt.aktConnection, 950001).Single();
            order.Supplier = new Jalbeno.DataClasses.Personal.ts_DataPersonal_C(ts_evt.aktConnection, 950001).Single();
            ts_DataOrderPos wood = service.GetNewPos(order);
            wood.Description = "Sperrholz";
            wood.Quantity = 2;
            wood.NetPrice = 50;
            wood.Tax = ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(ts_BasicData.Taxes).Single(t => t.TaxId == 950001);
            order.OrderPositions.Add(wood);
            ts_DataOrderPos transport = service.GetNewPos(order);
            transport.Description = "Lieferung";
            transport.NetPrice = 30;
            order.OrderPositions.Add(transport);
            string message;
            Assert.True(service.SaveOrder(order, out message), message);
            return order;
        }

        [Fact]
        public void OrderWithPositionsIsSavedFoundBySearchAndSummedWithAndWithoutTax()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertOrderData();
                ts_DataOrder saved = CreateOrder("test order search");

                ts_DataOrder found = new ts_DataOrder_C(ts_evt.aktConnection, new OrderFilter { SearchText = "sperrholz", TextSearchInPositions = true, CostCenters = new[] { saved.CostCenter } }).Single();
                var converter = new OrderConverter(found);
                converter.MoveNext();
                string net, total, tax;
                converter.GetValue("OrderSums.TotalWithoutTaxes", out net);
                converter.GetValue("OrderSums.EndPrice", out total);
                converter.GetValue("OrderSums.TaxesValue", out tax);
                Hand(found.OrderId == saved.OrderId ? found.OrderNumber : "other", string.Join("|", found.OrderPositions.Select(p => p.Description)), net, tax, total);
            });

            Assert.NotEqual("other", result[0]);
            Assert.Equal("Sperrholz|Lieferung", result[1]);
            Assert.Equal((130.0).ToString("0.00"), result[2]);
            // Only the taxed position adds tax: the one without tax adds none.
            Assert.Equal((19.0).ToString("0.00"), result[3]);
            Assert.Equal((149.0).ToString("0.00"), result[4]);
        }
    }
}
