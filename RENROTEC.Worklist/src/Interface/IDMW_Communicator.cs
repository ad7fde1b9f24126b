/*
 * Contract for fetching orders matching search parameters, uploading an order's test with its
 * instances, and pairing an order with a test.
 */
using System.Collections.Generic;
using GARTEFEN.WildRose.WClass;
using RENROTEC.Worklist.Datum;

namespace RENROTEC.Worklist.Interface
{
    public interface IDMW_Communicator
    {
        List<DMW_OrderItem> GetOrderList(DMW_SearchParam param);
        WC_Result UploadTest(DMW_OrderItem order, DMW_ExamItem test, List<DMW_Instance> instance);
        WC_Result MatchOrder(DMW_OrderItem order, DMW_ExamItem test);
    }
}
