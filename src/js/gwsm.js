// 短信统计: the pickers, the chart and the query of GwSm.aspx, answered by GwSm.aspx's op=query,
// op=levels and op=pools.
var gwSubChart;
var FIGURE_NAMES = ['客户请求总量', '调拨短信总量', '发送短信总量', '接收报告总量', '接收回复数', '计费数'];

$.datepicker.setDefaults({ dateFormat: 'yy-mm-dd' });

// A menu under the input, nested as the items are; choosing a leaf puts its path in the input and
// its value in the input's data('value'); 全部 (value '') empties both.
function buildPicker(input, items) {
    function html(list, prefix) {
        return $.map(list, function (item) {
            var text = prefix + item.text;
            return '<li data-value="' + item.value + '" data-text="' + text + '"><a href="javascript:void(0)">' + item.text + '</a>'
                + (item.children ? '<ul style="width:10em">' + html(item.children, text + '/') + '</ul>' : '') + '</li>';
        }).join('');
    }
    var menu = $('<ul style="position:absolute;z-index:100;width:10em;display:none"></ul>')
        .html(html([{ text: '全部', value: '' }].concat(items), '')).appendTo('body').menu({
            select: function (event, ui) {
                var value = String(ui.item.data('value'));
                $(input).val(value == '' ? '' : ui.item.data('text')).data('value', value);
                menu.hide();
            }
        });
    $(input).prop('readonly', true).click(function () {
        menu.toggle().position({ my: 'left top', at: 'left bottom', of: input });
    });
}

// 类别: 短信 or 彩信, then 精确发送 or 营销短信 (value "type,class"); 级别: the levels the records hold.
function classTypeTreeLoad() {
    buildPicker('#chosen_class_types', $.map(['短信', '彩信'], function (type, t) {
        return {
            text: type, value: t + 1, children: $.map(['精确发送', '营销短信'], function (smClass, c) {
                return { text: smClass, value: (t + 1) + ',' + (c + 1) };
            })
        };
    }));
    $.post('GwSm.aspx', { op: 'levels' }, function (levels) {
        buildPicker('#chosen_level_types', $.map(levels, function (level) {
            return { text: String(level), value: level };
        }));
    }, 'json');
}

// 黑名单池: a checkbox b_sgroup for each pool, among the conditions.
function loadBgUserCheckbox() {
    $.post('GwSm.aspx', { op: 'pools' }, function (pools) {
        var dd = $('<dd>黑名单池（排除）: </dd>').insertBefore($('#queryBtn').parent());
        $.each(pools, function (i, pool) {
            $('<label class="checkbox-inline"><input type="checkbox" name="b_sgroup" /></label>').appendTo(dd)
                .append(document.createTextNode(pool.PoolName)).find('input').val(pool.PoolID);
        });
    }, 'json');
}

function loadECharts() {
    gwSubChart = echarts.init(document.getElementById('gwSubChart'));
    gwSubChart.setOption({
        title: { text: chart_title },
        tooltip: {},
        legend: { top: 30, data: [] },
        toolbox: {
            show: true,
            feature: {
                dataView: { show: true, readOnly: false, title: '数据视图', lang: ['数据视图', '关闭', '刷新'] },
                restore: { show: true, title: '还原' },
                saveAsImage: { show: true, title: '保存' }
            },
            right: '25%'
        },
        grid: { top: 70 },
        xAxis: { data: FIGURE_NAMES },
        yAxis: {},
        series: []
    });
}

function checked(selector) {
    return $(selector).prop('checked') ? 1 : 0;
}

// 查询: fills the cells td{row}_{col} and the chart, or tells what is missing.
function queryDataLoad(btn) {
    $.post('GwSm.aspx', {
        op: 'query', date: $('#txtDate').val(), BeginTime: $('#BeginTime').val(), EndTime: $('#EndTime').val(),
        smsClass: $('#chosen_class_types').data('value') || '', level: $('#chosen_level_types').data('value') || '',
        smsMsg: $('textarea[name="smsMsg"]').val(),
        chkST1: checked('#chkST1'), ST1ERROR: $('input[name="ST1ERROR"]').val(),
        chkST7: checked('#chkST7'), ST7ERROR: $('input[name="ST7ERROR"]').val(),
        pools: $('input[name="b_sgroup"]:checked').map(function () { return this.value; }).get().join(','),
        chkChannel: checked('#chkChannel'), chkGroup: checked('#chkGroup')
    }, function (data) {
        if (data.error) {
            alert(data.error);
            return;
        }
        $.each(data.cells, function (row, figures) {
            $.each(figures, function (col, count) {
                $('#td' + (row + 1) + '_' + (col + 2)).text(count);
            });
        });
        gwSubChart.setOption({
            legend: { data: data.groups },
            series: $.map(data.groups, function (group, i) {
                return { name: group, type: 'bar', data: data.series[i] };
            })
        }, { replaceMerge: ['series'] });
    }, 'json');
}
