// 调试输出: writes its text to the browser's console.
function trace(text) {
    if (window.console) {
        console.log(text);
    }
}
