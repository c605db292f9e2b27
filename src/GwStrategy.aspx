<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeFile="GwStrategy.aspx.cs"
    Inherits="_GwStrategy" %>

<asp:content id="Content2" contentplaceholderid="content" runat="Server">

    <script type="text/javascript" src="js/edit_userList.js"></script>

    <script type="text/javascript">

        //查询
        function queryList() {
            $("#hidenPageIndex").val(1);
            $("#Form1").submit();
            return false;
        }


        var postData =
          { strategyName: $('#txtStrategyName').val()
          };

        function QueryStrategy() {
            var frm = document.forms['Form2'];
            frm.submit();
        }
        //限定短信条数
        function disMsgCount() {
            var frm = document.forms['Form2'];
            var ids = "";
            for (var i = 0; i < frm.elements.length; i++) {
                var e = frm.elements[i];
                if (e.name != 'checkbox' || !e.checked) {
                    continue;
                }
                ids += "," + e.value;
            }
            if (ids.length == 0) {
                alert("请选择一个计费方式！");
                return;
            }

            frm.id.value = ids;
            if (frm.id.value.indexOf(',') > 0) {
                sendRefresh("strategy_control.do?method=batchSet", "跳转到限定短信条数页面", frm);
            }
            else {
                sendRefresh("strategy_control.do?method=msgLimitLoad", "跳转到限定短信条数页面", frm);
            }
        }
        //限定发送频次
        function disMsgFrequency() {
            var frm = document.forms['Form2'];
            var ids = "";
       
            for (var i = 0; i < frm.elements.length; i++) {
                var e = frm.elements[i];
                if (e.name != 'checkbox' || !e.checked) {
                    continue;
                }
                ids += "," + e.value;
            }
            if (ids.length == 0) {
                alert("请选择要设置的计费方式！");
                return;
            }
            frm.id.value = ids;
            if (frm.id.value.indexOf(',') > 0) {
                sendRefresh("strategy_control.do?method=batchSet_frequency", "跳转到限定发送频次页面", frm);
            }
            else {
                sendRefresh("strategy_control.do?method=msgFrequencyLoad", "跳转到限定发送频次页面", frm);
            }
        }

        //提交
        function sendRefresh(pAction, text, frm) {
            if (pAction != null) frm.action = pAction;
            frm.onsubmit();
            frm.submit();
            trace("成功" + text);
        }

        //新增计费方式
        function disAdd() {
            var frm = document.forms['Form2'];
            frm.action = 'GwStrategyEdit.aspx';
            frm.submit();
        }

        //编辑
        function disEdit(id) {
            var frm = document.forms['Form2'];
            frm.strategyId.value = id;
            sendRefresh("GwStrategyEdit.aspx", ",取得需要修改的数据", frm);
        }
        //删除
        function disDel(id) {
            var frm = document.forms['Form2'];
            if (confirm('确定删除吗？') == true) {
                frm.strategyId.value = id;
                sendRefresh("GwStrategy.aspx?op=del", ",删除计费方式", frm);
            }
        }
        //删除多个
        function disDelChecked() {
            var frm = document.forms['Form2'];

            var ids = "";
            for (var i = 0; i < frm.elements.length; i++) {
                var e = frm.elements[i];
                if (e.name != 'checkbox' || !e.checked) {
                    continue;
                }
                ids += "," + e.value;
            }

            if (ids.length == 0 || ids == ',') {
                alert("请选择要删除的计费方式！");
                return;
            }

            if (confirm('确定删除吗？') == true) {
                frm.strategyId.value = ids;
                sendRefresh("GwStrategy.aspx?op=del", ",删除计费方式", frm);
            }
        }


        $(function () {
            // 创建弹出框
            $("#choose_black_user_pool").dialog(
            {
                title: '选择黑名单池',
                modal: true,
                width: 300,
                autoOpen: false,
                buttons:
                {
                    '应用': function () {

                        var _length = $('input[name="b_sgroup"]:checked').length;

                        var value = '', blank = '';

                        for (var i = 0; i < _length; i++) {
                            value += blank + $('input[name="b_sgroup"]:checked').eq(i).val();
                            blank = ',';
                        }

                        $('#txtBlPools').val(value);

                        disableChoose();

                        $(this).dialog('close');
                    },
                    '重选': function () {
                        $('input[name="b_sgroup"]').removeAttr('checked');

                        $('#txtBlPools').removeAttr('disabled');
                    }
                },

                open: function (event, ui) {

                    $(this).empty().html('正在加载...');

                    $.get("GwStrategy.aspx", { op: "getBlackUserPools" }, function (data) {
                        $('#choose_black_user_pool').empty().html(data);
                    });
                }
            });

            // 弹出按钮
            $('#showBlackPools').click(function () {
                $("#choose_black_user_pool").dialog('open');
            });
        });
    </script>
    <div class="container-fluid main-content">
        <div class="page-title clearfix">
            <h4><i></i>黑名单管理 / 池管理</h4>
        </div>

        <div id="userGroup">
            <dl class="query_conditions">
                <form id="Form1" name="Form1" action="GwStrategy.aspx" method="post">
				<input type="hidden" id="hidenPageIndex" name="page"/>
                <dt><span>计费方式名称:</span>
                </dt>
                <dd>
                    <input type="text" name="StrategyName" value="<%: StrategyName %>" />
                </dd>
                <dd>
                    <input type="button" class="btn_light_yellow btn_m" value="查询" id="btnSearch" onclick="return queryList();" />
                </dd>
                </form>
            </dl>
            <div class="hr_line">
            </div>
            <form name="Form2" action="GwStrategy.aspx" method="post" onsubmit="return true;">
            <input type="hidden" name="strategyId" />
            <div class="opera_div_2">
                <table border="0" cellspacing="0" cellpadding="0">
                    <tbody>
                        <tr>
                            <td valign="middle">
                                <a class="opera_btn" href="javascript:disAdd();">
                                    <img src="images/ed_add.png" alt="新增" width="14" height="14"/>新增
                                </a>
                            </td>
                            <td valign="middle">
                                <a class="opera_btn" href="javascript:disDelChecked();">
                                    <img src="images/ed_delete.png" alt="删除" width="14" height="14" />
                                    删除
                                </a>
                            </td>
                        </tr>
                    </tbody>
                </table>
            </div>
            <table class="table display wrapper">
                <tbody>
                    <tr class="odd">
                        <td nowrap="">
                            <span class="label label-info" style="font-size:14px;font-weight:bold;">计费方式名称</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size:14px;font-weight:bold;">操作</span>
                        </td>
                    </tr>
                    <%=ViewState["list"]%>
                </tbody>
            </table>
            </form>
        </div>
    </div>
    <div id="choose_black_user_pool" style="display:none;" title="选择黑名单池">正在加载...</div>
</asp:content>
