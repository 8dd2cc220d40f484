namespace Jalbeno.Order.Forms {
    partial class OrderManagementView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderManagementView));
            this.orderListView1 = new OrderListPages();
            this.orderManagementSearchCriteria1 = new OrderManagementSearchCriteria();
            this.SuspendLayout();
            // 
            // orderListView1
            // 
            resources.ApplyResources(this.orderListView1, "orderListView1");
            this.orderListView1.Name = "orderListView1";
            // 
            // orderManagementSearchCriteria1
            // 
            resources.ApplyResources(this.orderManagementSearchCriteria1, "orderManagementSearchCriteria1");
            this.orderManagementSearchCriteria1.Name = "orderManagementSearchCriteria1";
            this.orderManagementSearchCriteria1.StartSearch += new System.EventHandler(this.orderManagementSearchCriteria1_StartSearch);
            // 
            // OrderManagementView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.orderListView1);
            this.Controls.Add(this.orderManagementSearchCriteria1);
            this.Name = "OrderManagementView";
            this.ResumeLayout(false);
        }

        #endregion

        private OrderListPages orderListView1;
        private OrderManagementSearchCriteria orderManagementSearchCriteria1;
    }
}
