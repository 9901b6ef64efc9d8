<%@ WebService Language="C#" Class="CashFlow.Master.CashFlowServices, CashFlowMaster" %>
