/*
 * Contract for a page that holds an OrderModel and saves it through Save.
 */
using Jalbeno.Framework;

namespace Jalbeno.Order
{
  public interface IOrderDetailPage
  {
    OrderModel OrderModel { get; set; }
    OperationResult Save();
    void SetEnabled(bool writableData);
    void FinishEditing();
  }
}
