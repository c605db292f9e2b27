// 黑名单池操作: each one fills the page's form importPool and posts it to BlackUsers.aspx.
function submitPool(action, poolId, text, multipart) {
    $('#hidOperateType').val(action);
    $('#hidPoolId').val(poolId);
    $('#hidUserPools').val(text);
    $('#importPool').attr({ method: 'post', enctype: multipart ? 'multipart/form-data' : 'application/x-www-form-urlencoded' }).submit();
}

// 所选黑名单池，未选时提示
function chosenPool(selector) {
    var poolId = $(selector).val();
    if (!poolId) {
        alert('请选择黑名单池！');
    }
    return poolId;
}

//添加黑名单池
function addPoolFun(btn) {
    var name = $.trim($('input[name="poolname"]').val());
    if (name == '') {
        alert('请输入要添加的黑名单池名称！');
        return;
    }
    submitPool('add', '', name);
}

//重命名黑名单池
function editFun() {
    var poolId = chosenPool('#ename'), name = $.trim($('input[name="ename"]').val());
    if (!poolId) {
        return;
    }
    if (name == '') {
        alert('请输入新的黑名单池名称！');
        return;
    }
    submitPool('rename', poolId, name);
}

$(function () {
    //导入号码
    $('#importtxt').click(function () {
        var poolId = chosenPool('#opnames'), text = $.trim($('#impporttxt').val());
        if (!poolId) {
            return;
        }
        if (text == '') {
            alert('请输入要导入的手机号！');
            return;
        }
        submitPool('import', poolId, text);
    });

    //从文件导入
    $('#importFile').click(function () {
        var poolId = chosenPool('#opnames');
        if (!poolId) {
            return;
        }
        $('#importPool input[type="file"]').remove();
        $('<input type="file" name="file" accept=".txt,text/plain" style="display:none" />').appendTo('#importPool').change(function () {
            if (this.value) {
                submitPool('import', poolId, '', true);
            }
        }).click();
    });

    //下载号码
    $('#downloadBtn').click(function () {
        var poolId = chosenPool('#outname');
        if (poolId) {
            submitPool('export', poolId, '');
        }
    });

    //删除黑名单池
    $('#delBtn').click(function () {
        var poolId = chosenPool('#dename');
        if (poolId && confirm('确定删除该黑名单池及其号码吗？')) {
            submitPool('delete', poolId, '');
        }
    });
});
