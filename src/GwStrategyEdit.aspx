<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeFile="GwStrategyEdit.aspx.cs"
    Inherits="_GwStrategyEdit" %>

<asp:content id="Content2" contentplaceholderid="content" runat="Server">
    <div class="container-fluid main-content">
        <div class="page-title clearfix">
            <h4><i></i>计费方式 / <%= StrategyId == "" ? "新增" : "编辑" %></h4>
        </div>
        <form name="Form1" action="GwStrategyEdit.aspx" method="post">
            <input type="hidden" name="op" value="save" />
            <input type="hidden" name="strategyId" value="<%: StrategyId %>" />
            <dl class="query_conditions">
                <dt><span>计费方式名称:</span></dt>
                <dd>
                    <input type="text" name="StrategyName" value="<%: StrategyName %>" />
                </dd>
                <dd>
                    <input type="submit" class="btn_light_yellow btn_m" value="保存" />
                    <a href="GwStrategy.aspx">返回</a>
                    <span class="text-danger"><%: Message %></span>
                </dd>
            </dl>
        </form>
    </div>
</asp:content>
