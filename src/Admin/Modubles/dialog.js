// 对话框 (window.open) 以 window.returnValue 关闭时，把它交给打开它的页面的 returned(v)
(function (open) {
    window.open = function () {
        var w = open.apply(window, arguments);
        var t = setInterval(function () {
            if (w.closed) { clearInterval(t); if (w.returnValue && window.returned) window.returned(w.returnValue); }
        }, 200);
        return w;
    };
})(window.open);
