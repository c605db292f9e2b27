<%@ Page Language="C#" AutoEventWireup="true" CodeFile="GwBlackPool.aspx.cs" Inherits="_GwBlackPool" MasterPageFile="~/Main.master"%>

<asp:Content ID="Content1" ContentPlaceHolderID="content" runat="Server">
	<script type="text/javascript" src="js/edit_userList.js"></script>
    <script type="text/javascript" src="./js/blackpool.js"></script>
    <form id="importPool" action="BlackUsers.aspx">
    <input type="hidden" id="hidOperateType" name="action" value="" />
    <input type="hidden" id="hidUserPools" name="uint" value="" />
    <input type="hidden" id="hidPoolId" name="poolId" value="" />
    </form>
    <div class="container-fluid main-content">
      <div class="page-title clearfix">
        <h4><i></i>黑名单管理 / 池管理</h4>
      </div>
      <div class="row">
        <div class="col-sm-12">
          <div class="panel panel-default">
            <div class="panel-heading">
              <div class="box-header">
                <div class="box-name">
                  <span></span>
                </div>
                <div class="clearfix"></div>
              </div>
              <div class="box-content box-table">
                <div class="dataTables_wrapper form-inline no-footer">
                  <div class="table-responsive" style="overflow:auto">
                    <table class="table display wrapper dataTables_scrollHead">
                      <tbody>
                        <tr class="odd">
                          <td>
                            <span class="label label-info" style="font-size:14px;font-weight:bold;">添加黑名单池</span>
                          </td>
                          <td>
                            <div>
                              <input type="text" class="form-control input-sm" name="poolname"  placeholder="请输入要添加的黑名单池名称">
                            </div>
                          </td>
                          <td><a href="javascript:void(0)" class="btn btn-primary" id="addUserPool" onclick="addPoolFun(this)">添加黑名单池</a></td>
                        </tr>
                        <tr class="odd">
                            <td>
                                <span class="label label-info" style="font-size:14px;font-weight:bold;">重命名黑名单池</span>
                            </td>
                            <td>
                                <div class="input-group m-b">
                                    <select class="form-control"  name="" id="ename">
                                        <%=GenerateOPIDOptions()%>
                                    </select>
                                </div>
                                
                                <div class="input-group m-b">
                                    <span class="input-group-addon">名称</span>
                                    <input type="text" class="form-control" name="ename"  placeholder="请输入新的黑名单池名称">
                                </div>
                            </td>
                            <td>
                            <a href="javascript:editFun()" class="btn btn-primary">确定</a>
                            </td>
                        </tr>
                        <tr class="odd">
                            <td>
                                <span class="label label-info" style="font-size:14px;font-weight:bold;">导入黑名单池</span>
                            </td>
                            <td>
                                <div class="input-group m-b">
                                    <select class="form-control" name="opnames" id="opnames">
                                <%=GenerateOPIDOptions()%>
                                    </select>
                                </div>
                                <div class="input-group m-b">
                                    <input type="text" class="form-control" name="impporttxt" id="impporttxt" placeholder="请输入要导入的手机号" />
                                </div>
                            </td>
                            <td>
                             <a href="javascript:void(0)" name="importFile" id="importFile" class="btn btn-primary">
                                    <img src="./images/file_import.png"/>
                                    从文件导入
                                </a>
                            <a href="javascript:void(0)" name="importtxt" id="importtxt" class="btn btn-primary">
                                    <img src="./images/file_import.png"/>导入号码
                                </a>
                            </td>
                        </tr>
                        <tr class="odd">
                            <td>
                                <span class="label label-info" style="font-size:14px;font-weight:bold;">导出黑名单池</span>
                            </td>
                            <td>
                                <div class="input-group m-b">
                                    <select class="form-control"  name="" id="outname">
                                        <%=GenerateOPIDOptions()%>
                                    </select>
                                </div>
                            </td>
                            <td>
                            <a href="javascript:void(0)" class="btn btn-primary" name="downloadBtn" id="downloadBtn">
                                    <img src="./images/file_download.png"/>
                                    下载号码
                                </a>
                            </td>
                        </tr>
                        <tr class="odd">
                            <td>
                                <span class="label label-info" style="font-size:14px;font-weight:bold;">删除黑名单池</span>
                            </td>
                            <td>
                                <div class="input-group m-b">
                                    <select class="form-control"  name="" id="dename">
                                        <%=GenerateOPIDOptions() %>
                                    </select>
                                </div>
                            </td>
                            <td>
                            <a href="javascript:void(0)" class="btn btn-primary" name="delBtn" id="delBtn" >
                                    <img src="./images/file_delete.png"/>
                                    删除
                                </a>
                            </td>
                        </tr>
                      </tbody>
                    </table>
                  </div>
                </div>
              </div>
            </div>
          </div>
        </div>
      </div>
    </div>
</asp:Content>
