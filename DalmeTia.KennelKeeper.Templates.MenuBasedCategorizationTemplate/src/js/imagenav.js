// The dog page's pictures: one is shown at a time, a click on it shows the next.
function setupImageNav() {
    var list = document.getElementById("images");
    if (!list) {
        return;
    }
    var items = list.getElementsByTagName("li");
    for (var i = 0; i < items.length; i++) {
        items[i].style.display = (i == 0) ? "block" : "none";
        items[i].onclick = (function (next) {
            return function () {
                for (var j = 0; j < items.length; j++) {
                    items[j].style.display = (j == next) ? "block" : "none";
                }
            };
        })((i + 1) % items.length);
    }
}
