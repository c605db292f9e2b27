<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeFile="GwSm.aspx.cs" Inherits="_GwSm" %>
<asp:content id="Content1" contentplaceholderid="head" runat="Server">
    <script type="text/javascript" src="js/jquery.dataTables.1.10.2.min.js"></script>
    <script type="text/javascript" src="js/jquery.dataTables.editable.js"></script>
    <script type="text/javascript" src="js/jquery.ui.core.js"></script>
    <script type="text/javascript" src="js/jquery.ui.widget.js"></script>
    <script type="text/javascript" src="js/jquery.ui.mouse.js"></script>
    <script type="text/javascript" src="js/jquery.ui.draggable.js"></script>
    <script type="text/javascript" src="js/jquery.ui.position.js"></script>
    <script type="text/javascript" src="js/jquery.ui.resizable.js"></script>
    <script type="text/javascript" src="js/jquery.ui.button.js"></script>
    <script type="text/javascript" src="js/jquery.ui.dialog.js"></script>
    <script type="text/javascript" src="js/jquery.ui.effect.js"></script>
    <script type="text/javascript" src="js/jquery.ui.effect-highlight.js"></script>
    <script type="text/javascript" src="js/jquery.ui.autocomplete.js"></script>
    <script type="text/javascript" src="js/jquery.ui.datepicker.js"></script>
    <script type="text/javascript" src="js/jquery.ui.tabs.js"></script>
    <script type="text/javascript" src="js/datetimepicker.js"></script>
    <script type="text/javascript" src="js/jquery.timeentry.js"></script>
    <script type="text/javascript" src="js/echarts.min.js"></script>
    <script type="text/javascript" src="js/gwsm.js"></script>
    <script type="text/javascript" >
        var selectedDate = '<%=SelectedDate %>';
            var begionTimeHH = '<%=SelectedBeginTime %>';
            var EndTimeHH = '<%=SelectedEndTime %>';        						// 结束时间
        var chart_title = '短信统计';											// 图表标题
        $(function () {

            // 充值类型显示树形
            classTypeTreeLoad();

            //加载黑名单类型Checkbox
            loadBgUserCheckbox();
            

            // 设置短信通道
            $("select[name='smsRoute']").each(function () {
                $(this).find("option:first").prop("selected", 'selected');
            });

            // 点击显示图表
            $("#showChart").click(function (e) {
                $("#chart_content").toggle();
            });
            var _w = $(window).width() - 60;
            $("#chart_content").css('width', _w + 'px');

            $("div#showCond").click(function () {

                var _display = $("div#queryCond").css("display");
                var _top = $("div#gwSubChart").css('margin-top');

                if (_display == 'none') {
                    $("div#queryCond").css('display', 'block');
                    $("div#showCond > b").html('&and; 查询条件');

                    $("div#gwSubChart").css('margin-top', '165px');
                    setTimeout(function () {
                        gwSubChart.setOption({
                            toolbox: {
                                show: true,
                                feature: {
                                    dataView: { show: true, readOnly: false, title: '数据视图', lang: ['数据视图', '关闭', '刷新'] },
                                    restore: { show: true, title: '还原' },
                                    saveAsImage: { show: true, title: '保存' }
                                },
                                right: '25%'
                            },
                        });
                    }, 300);

                } else {
                    $("div#queryCond").css('display', 'none');
                    $("div#showCond > b").html('&or; 查询条件');

                    $("div#gwSubChart").css('margin-top', '5px');
                    setTimeout(function () {
                        gwSubChart.setOption({
                            toolbox: {
                                show: true,
                                feature: {
                                    dataView: { show: true, readOnly: false, title: '数据视图', lang: ['数据视图', '关闭', '刷新'] },
                                    restore: { show: true, title: '还原' },
                                    saveAsImage: { show: true, title: '保存' }
                                },
                                right: '7%'
                            },
                        });
                    }, 300);
                }
            });

            // 查询按钮
            $("button#btnStat").click(function () {
                $("#Form1").submit();
            });

            // 导出数据
            $("#btnExport").click(function () {
                $("#exportFormat").val(1);
                if ($.checkDateIllegal()) {
                    $("#dowmPanel").hide();
                    $("#Form1").submit();
                }
            });

            // 点XX去掉
            $("button#remove_chart").click(function () {
                $("#chart_content").hide();
            });

            // 日期选择框
            $("#txtDate").datetimepicker({
                showMonthAfterYear: true,
                monthNamesShort: ['一月', '二月', '三月', '四月', '五月', '六月', '七月', '八月', '九月', '十月', '十一月', '十二月'],
                dayNamesMin: ['日', '一', '二', '三', '四', '五', '六']
            });
            // 开始时间和结束时间控制输入框
            $("#BeginTime,#EndTime").timeEntry({ show24Hours: true, ampmPrefix: ' ' });
            $("#BeginTime").timeEntry('setTime', (new Date()));
            $("#EndTime").timeEntry('setTime', (new Date()));
            
            var t = setInterval(function () {
                try {
                    loadECharts();
                    clearInterval(t);
                } catch (e) { }
            }, 2000);
        });

    </script>
</asp:content>
<asp:content id="Content2" contentplaceholderid="content" runat="Server">
    <div class="container-fluid main-content">
        <div class="page-title clearfix">
            <h4><i></i>统计管理 / 短信统计</h4>
        </div>
        <div id="userGroup">
            <dl class="query_conditions">
                <div id="queryCond">
                    <dt><span>统计日期:</span></dt>
                    <div>
                        <div class="input-group" style="margin-bottom: 5px">
                            <input type="text" class="form-control" name="date" id="txtDate" value="<%=SelectedDate %>"
                    type="text">
            </div>
            <div class="input-group m-b">
                <input type="text" size="8" class="form-control" name="BeginTime" id="BeginTime"
                    value="<%=SelectedBeginTime %>" />
                <span class="input-group-addon">-</span>
                <input type="text" size="8" class="form-control" name="EndTime" id="EndTime" value="<%=SelectedEndTime %>" />
            </div>
        </div>
                    <dt>
                        <div class="checkbox">
                            <label>
                                <input type="checkbox" id="chkChannel" name="chkChannel" value=1 />
                                按短信通道分组</label>
                        </div>
                        <dt>
                            <div class="checkbox">
                                <label>
                                    <input type="checkbox" id="chkGroup" name="chkGroup" value=1 />
                                    按类型分组</label>
                            </div>
                        </dt>
                    </dt>
                    <dd>
                        <ul class="condition-list clearfix">
                            <li>类别：
                                <input id="chosen_class_types" data-depth="1" type="text" value="" style="cursor: pointer;
                                    padding: 7px; height: auto; width: 30%;" /><a class="icon-question-sign" href="javascript:void(0)"
                                        data-toggle="tooltip" data-placement="top" data-title="请完整选择短信类型。">&nbsp;&nbsp;&nbsp;</a>
                            </li>
                            <li>级别：
                                <input id="chosen_level_types" type="text" value="" style="cursor: pointer; padding: 7px;
                                    height: auto; width: 30%" /><a class="icon-question-sign" href="javascript:void(0)"
                                        data-toggle="tooltip" data-placement="top" data-title="请完整选择短信级别。">&nbsp;&nbsp;&nbsp;</a>
                            </li>
                        </ul>
                    </dd>
                    <dd>
                    <div style="clear:both;height:10px;"/>
                        <div class="input-group">
                            <label class="input-group-addon" for="exampleInputAmount">
                                <input type="checkbox" id="chkST1" name="OPSTAT" value="0" />
                                排除余额不足(<em>ST1</em>):</label>
                            <input type="text" name="ST1ERROR" class="form-control" placeholder="余额不足参数">
                        </div>
                        <div style="clear:both;height:3px;"/>
                        <div class="input-group">
                             <label class="input-group-addon" for="exampleInputAmount">
                                <input type="checkbox" id="chkST7" name="OPSTAT" value="0" />
                                排除信道不足(<em>ST7</em>):</label>
                             <input type="text" name="ST7ERROR" class="form-control" placeholder="信道不足参数">
                        </div>
                    </dd>
                    
                    <div style="clear: both; height: 0;">
                    </div>
                    <dd>
                        短信签名（<a class="icon-question-sign" href="javascript:void(0)" data-toggle="tooltip"
                            data-placement="top" data-title="用英文逗号隔开如:aaa,bbb,ccc">&nbsp;&nbsp;&nbsp;</a>）:
                        <textarea class="form-control" placeholder="短信签名" rows="5" name="smsMsg" style="display: block">
                        </textarea>
                    </dd>
                    <dd>
                    <button class="btn btn-primary" type="button"  name="queryBtn" id ="queryBtn" value="" onclick="queryDataLoad(this)">查询</button>
                    </dd>
                </div>
                <div style="padding: 5px; border: #ccc 1px solid; background: #fafafa;" id="showCond">
                    <b>&or; 查询条件</b>
                </div>
            </dl>
            <div class="hr_line">
            </div>
            <div class="progress">
                <div class="progress-bar progress-bar-primary" role="progressbar" aria-valuenow="60"
                    aria-valuemin="0" aria-valuemax="100">
                </div>
            </div>
            <div id="chart_content" style="border: #ddd 2px solid; margin-top: 10px; padding: 5px;
                display: none;">
                <div id="chart" style='border: #eee 1px solid; height: 457px; width: 634px; margin: auto'>
                </div>
            </div>
            <table class="table display wrapper" cellspacing="0" id="DataTables_Table_0" style="margin-top:10px;">
                <tbody>
                    <tr class="odd" align="center">
                        <td colspan="2">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">短信类型</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">客户请求总量</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">调拨短信总量</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">发送短信总量</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">接收报告总量</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">接收回复数</span>
                        </td>
                        <td nowrap="">
                            <span class="label label-info" style="font-size: 12px; font-weight: bold;">计费数</span>
                        </td>
                    </tr>
                    <tr id="tr1_1" class="odd" align="center">
                        <td rowspan="3">
                            <span class="label label-primary" style="font-size: 12px; font-weight: bold;">短信</span>
                        </td>
                        <td>
                            <span class="label label-primary" style="font-size: 12px; font-weight: bold;">精确发送</span>
                        </td>
                        <td id="td1_2">
                            -
                        </td>
                        <td id="td1_3">
                            -
                        </td>
                        <td id="td1_4">
                            -
                        </td>
                        <td id="td1_5">
                            -
                        </td>
                        <td id="td1_6">
                            -
                        </td>
                        <td id="td1_7">
                            -
                        </td>
                    </tr>
                    <tr class="odd" align="center">
                        <td>
                            <span class="label label-success" style="font-size: 12px; font-weight: bold;">营销短信</span>
                        </td>
                        <td id="td2_2">
                            -
                        </td>
                        <td id="td2_3">
                            -
                        </td>
                        <td id="td2_4">
                            -
                        </td>
                        <td id="td2_5">
                            -
                        </td>
                        <td id="td2_6">
                            -
                        </td>
                        <td id="td2_7">
                            -
                        </td>
                    </tr>
                    <tr class="odd" align="center">
                        <td>
                            <span class="label label-default" style="font-size: 12px; font-weight: bold;">总数</span>
                        </td>
                        <td id="td3_2">
                            -
                        </td>
                        <td id="td3_3">
                            -
                        </td>
                        <td id="td3_4">
                            -
                        </td>
                        <td id="td3_5">
                            -
                        </td>
                        <td id="td3_6">
                            -
                        </td>
                        <td id="td3_7">
                            -
                        </td>
                    </tr>
                    <tr id="tr2_1" class="odd" align="center">
                        <td rowspan="3">
                            <span class="label label-primary" style="font-size: 12px; font-weight: bold;">彩信</span>
                        </td>
                        <td>
                            <span class="label label-primary" style="font-size: 12px; font-weight: bold;">精确发送</span>
                        </td>
                        <td id="td4_2">
                            -
                        </td>
                        <td id="td4_3">
                            -
                        </td>
                        <td id="td4_4">
                            -
                        </td>
                        <td id="td4_5">
                            -
                        </td>
                        <td id="td4_6">
                            -
                        </td>
                        <td id="td4_7">
                            -
                        </td>
                    </tr>
                    <tr id="tr2_2" class="odd" align="center">
                        <td>
                            <span class="label label-success" style="font-size: 12px; font-weight: bold;">营销短信</span>
                        </td>
                        <td id="td5_2">
                            -
                        </td>
                        <td id="td5_3">
                            -
                        </td>
                        <td id="td5_4">
                            -
                        </td>
                        <td id="td5_5">
                            -
                        </td>
                        <td id="td5_6">
                            -
                        </td>
                        <td id="td5_7">
                            -
                        </td>
                    </tr>
                    <tr id="tr2_3" class="odd" align="center">
                        <td>
                            <span class="label label-default" style="font-size: 12px; font-weight: bold;">总数</span>
                        </td>
                        <td id="td6_2">
                            -
                        </td>
                        <td id="td6_3">
                            -
                        </td>
                        <td id="td6_4">
                            -
                        </td>
                        <td id="td6_5">
                            -
                        </td>
                        <td id="td6_6">
                            -
                        </td>
                        <td id="td6_7">
                            -
                        </td>
                    </tr>
                </tbody>
            </table>
            <div id="gwSubChart" style="height: 400px; width: 62%; float: right; margin-top: 165px;">
            </div>
        </div>
    </div>
</asp:content>
