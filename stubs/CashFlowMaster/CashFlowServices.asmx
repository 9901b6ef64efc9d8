<%-- Stand-in for the master installation's CashFlow web service: the page ASP.NET serves (behind MasterHost's HttpListener in CashFlowMaster.exe) for the slaves' SOAP calls, answered by CashFlow.Master.CashFlowServices (CashFlowServices.cs) --%>
<%@ WebService Language="C#" Class="CashFlow.Master.CashFlowServices, CashFlowMaster" %>
